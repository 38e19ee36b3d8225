using NewMuri.Core;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// Runs the quiz phases one after another, the remedial round only after a failed practice.
    /// </summary>
    public class CoreKnowledgeBuilderTaskController : CoreTaskController
    {
        protected override ITasksProvider CreateTasksProvider() => new CoreKnowledgeBuilderTasksProvider();
        protected override ITaskRunner CreateTaskRunner() => new RemedialTaskRunner();
    }
}
