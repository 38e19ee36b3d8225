/*
 * Carries the question item that the stimulus view displays when presented.
 */
using TaskPattern;

namespace CoreKnowledgeBuilder
{
    public class CoreKnowledgeBuilderStimulusViewConfig : ITaskViewConfig
    {
        public CoreKnowledgeBuilderItemConfig itemConfig;
    }
}
