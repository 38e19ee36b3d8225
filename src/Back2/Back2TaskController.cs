/*
 * Plugs Back2 into the routed controller base by supplying a Back2TasksProvider to build the tasks
 * and a RemedialTaskRunner to run them.
 */
using UnityEngine;
using NewMuri.Core;
using TaskPattern;
using JalvotiaRoutedController = NewMuriHub.MuriRoutedController;
using NewBack2;

namespace Back2
{
    public class Back2TaskController: JalvotiaRoutedController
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
