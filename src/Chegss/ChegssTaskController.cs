using NewMuri.Core;
using NewMuriHub;

namespace Chegss
{
    /// <summary>
    /// Runs the Chegss phases one after another.
    /// </summary>
    public class ChegssTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider() => new ChegssTasksProvider();
        protected override ITaskRunner CreateTaskRunner() => new RemedialTaskRunner();
    }
}
