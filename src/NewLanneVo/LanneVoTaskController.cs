/*
 * Routed controller for LanneVo that supplies the LanneVo tasks provider and the remedial task
 * runner.
 */
using UnityEngine;
using CoreTP;
using NewMuri.Core;
using NewMuriHub;

namespace NewLanneVo
{
    public class LanneVoTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new LanneVoTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
