/*
 * Turns the stage's task config into the ordered list of tasks the base controller runs (practice,
 * remedial, assessment), each built the same way with the shared task config and view elements but
 * its own response view, responder and trial logger.
 */
using NewMuri.Core;
using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// Runs the n-back phases the stage asks for (practice and, after a failed practice, remedial on
    /// their fixed item lists, then the assessment at the difficulty algorithm's levels) in order;
    /// its output is the assessment's.
    /// </summary>
    public class CoreNBackTaskController : RemedialTasksController<CoreNBackTaskOutput>
    {
        /// <summary>
        /// An as-cast: a Config of another type gives null here, and BuildTasks then fails on
        /// _config.taskConfig.
        /// </summary>
        protected CoreNBackTaskControllerConfig _config => Config as CoreNBackTaskControllerConfig;

        protected override void BuildTasks()
        {
            CoreNBackTaskConfig config = _config.taskConfig;
            var only = config.taskOnlyType;
            bool none = only == CoreNBackTaskConfig.TaskOnlyType.None;
            // Cleared first so a rebuild replaces the list rather than adding a second set.
            tasks.Clear();
            // Practice needs its fixed list; Practice or PracticeAndRemedial add it even when
            // enablePractice is false, while None needs that flag.
            if (config.fixedPracticeTrials != null && (only == CoreNBackTaskConfig.TaskOnlyType.Practice || only == CoreNBackTaskConfig.TaskOnlyType.PracticeAndRemedial || (none && config.enablePractice)))
            {
                tasks.Add(BuildTask(new CoreNBackTask { Phase = "Practice", FixedItems = config.fixedPracticeTrials }));
                // Nested, so remedial never runs without practice; e.g. only = PracticeAndRemedial
                // with both lists gives practice, remedial and no assessment.
                if (config.fixedRemedialTrials != null && (only == CoreNBackTaskConfig.TaskOnlyType.PracticeAndRemedial || (none && config.enableRemedial)))
                {
                    tasks.Add(BuildTask(new CoreNBackRemedialTask { Phase = "Remedial", FixedItems = config.fixedRemedialTrials }));
                }
            }
            if (none || only == CoreNBackTaskConfig.TaskOnlyType.Assessment)
            {
                tasks.Add(BuildTask(new CoreNBackTask { Phase = "Assessment" }));
            }
        }

        private ITask BuildTask(CoreNBackTask task)
        {
            return new GeneralTaskBuilder()
                .SetTask(task)
                .SetTaskConfig(_config.taskConfig)
                .SetResponseView(new CoreNBackResponseView(), _config.viewElements)
                .SetResponder(new CoreNBackResponder())
                .SetResponderConfig(new GeneralTaskResponderConfig { timingConfig = _config.taskConfig.TimingConfig })
                .SetTrialLogger(new CoreNBackTrialLogger())
                .Build(null);
        }
    }
}
