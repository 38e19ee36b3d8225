using NewMuri.Core;
using NewMuriHub;

namespace VelveTor
{
    /// <summary>
    /// Runs the old VelveTor phases its provider builds, one after another.
    /// </summary>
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
