/*
 * Routed controller that supplies the Sternberg tasks provider and a remedial task runner when the
 * base controller asks for them.
 */
using UnityEngine;
using NewMuriHub;
using NewMuri.Core;

namespace NewDmccSternberg
{
    public class DmccSternbergTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new DmccSternbergTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
