namespace MuriHub
{
    using NewMuri.Core;
    using NewMuriHub;

    /// <summary>
    /// <c>MuriHubTaskController</c> implements the <c>CoreTaskController</c> abstract class for the
    /// MuriHub task.
    /// </summary>
    public class MuriHubTaskController : CoreTaskController
    {
        /// <summary>
        /// Factory hooks that the core controller calls to get this task's provider and runner.
        /// </summary>
        protected override ITasksProvider CreateTasksProvider() => new MuriHubTasksProvider();

        protected override ITaskRunner CreateTaskRunner() => new RemedialTaskRunner();
    }
}
