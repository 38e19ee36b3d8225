/*
 * Rebuilds the phase list on each call: practice, then remedial only when practice is also
 * enabled, then the assessment. Each builder gets a clone of the shared config and the same view
 * elements, and the task it builds is appended in that order.
 */
using System.Collections.Generic;
using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// Builds the enabled quiz phases in order: practice, then remedial (run only when practice
    /// failed), then the scored rounds.
    /// </summary>
    public class CoreKnowledgeBuilderTasksProvider : CoreTasksProvider
    {
        private CoreKnowledgeBuilderTaskConfig _taskConfig => TaskConfig as CoreKnowledgeBuilderTaskConfig;

        public override void BuildTasks()
        {
            // Replaced rather than appended to, so calling BuildTasks again does not duplicate
            // phases.
            _tasks = new List<ITask>();
            if (_taskConfig.enablePractice)
            {
                Build(new CoreKnowledgeBuilderPracticeTaskBuilder());
                // Nested under practice, so enableRemedial without enablePractice builds no
                // remedial round.
                if (_taskConfig.enableRemedial)
                {
                    Build(new CoreKnowledgeBuilderRemedialTaskBuilder());
                }
            }
            if (_taskConfig.enableAssessment)
            {
                Build(new CoreKnowledgeBuilderBaseTaskBuilder());
            }
        }

        private void Build(CoreTaskBuilder builder)
        {
            // Each builder gets its own clone from CtpShallowClone rather than the shared config
            // instance.
            builder.TaskConfig = CoreTPCloneUtil.CtpShallowClone(_taskConfig);
            builder.ViewElements = ViewElements;
            _tasks.Add(builder.BuildTask());
        }
    }
}
