/*
 * Routed controller for this task that supplies its task list through
 * DmccCuedTaskSwitchingTasksProvider and runs the tasks with a RemedialTaskRunner.
 */
using UnityEngine;
using UnityEngine.Events;
using NewMuri.Core;
using NewMuriHub;
using CoreTP;
using NewMuri;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new DmccCuedTaskSwitchingTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
