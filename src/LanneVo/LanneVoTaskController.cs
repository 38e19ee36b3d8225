/*
 * Routed controller whose two factory overrides supply a LanneVoTasksProvider and a
 * RemedialTaskRunner.
 */
using UnityEngine;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider() { return new LanneVoTasksProvider(); }
        protected override ITaskRunner CreateTaskRunner() { return new RemedialTaskRunner(); }
    }
}
