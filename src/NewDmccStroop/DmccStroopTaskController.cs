
/*
 * Plugs the Stroop tasks provider and a RemedialTaskRunner into the MuriRoutedController base
 * through its factory overrides.
 */
using NewMuri.Core;

using NewMuriHub;

namespace NewDmccStroop
{
    public class DmccStroopTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new DmccStroopTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
