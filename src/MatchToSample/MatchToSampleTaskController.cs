using NewMuri.Core;
using NewMuriHub;

namespace MatchToSample
{
    /// <summary>
    /// Runs the match-to-sample phases one after another.
    /// </summary>
    public class MatchToSampleTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider() => new MatchToSampleTasksProvider();
        protected override ITaskRunner CreateTaskRunner() => new RemedialTaskRunner();
    }
}
