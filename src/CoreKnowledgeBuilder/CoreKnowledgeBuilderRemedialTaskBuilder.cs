using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The remedial round: the practice again, after a Ready splash, and never failed.
    /// </summary>
    public class CoreKnowledgeBuilderRemedialTaskBuilder : CoreKnowledgeBuilderPracticeTaskBuilder
    {
        protected override GeneralTask UseTask() => new CoreKnowledgeBuilderRemedialTask();
    }
}
