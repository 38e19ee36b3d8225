using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// trialTimeoutTime (seconds) is the answer time of a question.
    /// </summary>
    public class CoreKnowledgeBuilderTimingConfig : GeneralTaskTimingConfig
    {
    }
}
