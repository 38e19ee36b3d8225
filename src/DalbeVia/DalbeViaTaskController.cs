/*
 * Supplies the routed controller with a DalbeViaTasksProvider to build its tasks and a
 * RemedialTaskRunner to run them.
 */
using Algorithm.ItemSelector;
using TaskPattern;
using UnityEngine;
using JalvotiaRoutedController = NewMuriHub.MuriRoutedController;
using NewMuri.Core;
using CoreTP;


namespace DalbeVia
{
    public class DalbeViaTaskController : JalvotiaRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new DalbeViaTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
