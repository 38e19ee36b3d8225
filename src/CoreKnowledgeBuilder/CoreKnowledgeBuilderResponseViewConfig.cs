/*
 * Holds the question item that a task view reads when it is presented.
 */
using TaskPattern;

namespace CoreKnowledgeBuilder
{
    public class CoreKnowledgeBuilderResponseViewConfig : ITaskViewConfig
    {
        public CoreKnowledgeBuilderItemConfig itemConfig;
    }
}
