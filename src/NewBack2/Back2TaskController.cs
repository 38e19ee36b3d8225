/*
 * Routed controller that supplies a Back2TasksProvider for the task list and a RemedialTaskRunner
 * to run them.
 */
using BGC.IO;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;
using UnityEngine;

namespace NewBack2
{
    public class Back2TaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new Back2TasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
