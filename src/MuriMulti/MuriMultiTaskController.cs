/*
 * Routed controller that plugs in the MuriMulti tasks provider and a remedial task runner through
 * two factory overrides.
 */
using NewMuri.Core;
using NewMuriHub;
using TaskPattern;
using UnityEngine;
using UnityEngine.SceneManagement;
using NewMuriMulti;

namespace MuriMulti
{
    public class MuriMultiTaskController : MuriRoutedController
    {

        protected override ITasksProvider CreateTasksProvider()
        {
            return new MuriMultiTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }


    }
}
