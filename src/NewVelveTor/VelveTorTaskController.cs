/*
 * Plugs the VelveTor tasks provider and a RemedialTaskRunner into the routed controller base
 * through its two factory overrides.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;

namespace NewVelveTor
{
    public class VelveTorTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new VelveTorTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
