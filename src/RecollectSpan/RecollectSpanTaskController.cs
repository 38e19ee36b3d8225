/*
 * Turns the stage's task config into the ordered list of span phases: practice, then remedial,
 * then assessment. Which phases run comes from taskOnlyType, and with None the enable flags
 * decide. Every phase is built over the same view elements and task config. Practice and remedial
 * get fixed sequences parsed from the custom trial strings, while the assessment gets none, so it
 * runs on the difficulty algorithm.
 */
using EFMat;
using NewMuri.Core;
using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// Runs the span phases the stage asks for (practice, remedial after a failed practice, and the
    /// assessment at the difficulty algorithm's levels) in order; its output is the assessment's.
    /// </summary>
    public class RecollectSpanTaskController : RemedialTasksController<RecollectSpanTaskOutput>
    {
        protected RecollectSpanTaskControllerConfig _config => Config as RecollectSpanTaskControllerConfig;

        /// <summary>
        /// The view elements the trials run on: the scene's, as the bootstrapper hands them.
        /// </summary>
        protected virtual RecollectSpanTaskControllerViewElements ViewElements()
        {
            return _config.viewElements;
        }

        protected override void BuildTasks()
        {
            RecollectSpanTaskConfig config = _config.taskConfig;
            var only = config.taskOnlyType;
            // Practice runs for the Practice and PracticeAndRemedial modes, or under None when
            // practice is enabled; Assessment mode skips it.
            bool practice = only == RecollectSpanTaskConfig.TaskOnlyType.Practice || only == RecollectSpanTaskConfig.TaskOnlyType.PracticeAndRemedial
                || (only == RecollectSpanTaskConfig.TaskOnlyType.None && config.enablePractice);
            // Under None, remedial also needs practice enabled, because it follows a failed
            // practice.
            bool remedial = only == RecollectSpanTaskConfig.TaskOnlyType.PracticeAndRemedial
                || (only == RecollectSpanTaskConfig.TaskOnlyType.None && config.enableRemedial && config.enablePractice);
            // Clearing first means a repeated call builds the list afresh instead of appending the
            // phases again.
            tasks.Clear();
            if (practice)
            {
                // An empty custom string parses to an empty list, not null, so the phase stays in
                // fixed-sequence mode and ends with no trials.
                tasks.Add(BuildTask(new RecollectSpanTask { Phase = "Practice", FixedSequences = RecollectSpanTask.ParseSequences(config.customPracticeTrials) }));
            }
            // A chosen remedial phase is still added only when usingRemedial is set.
            if (remedial && config.usingRemedial)
            {
                tasks.Add(BuildTask(new RecollectSpanRemedialTask { Phase = "Remedial", FixedSequences = RecollectSpanTask.ParseSequences(config.customRemedialTrials) }));
            }
            if (only == RecollectSpanTaskConfig.TaskOnlyType.None || only == RecollectSpanTaskConfig.TaskOnlyType.Assessment)
            {
                // FixedSequences is left null, which RecollectSpanTask treats as the
                // algorithm-driven assessment.
                tasks.Add(BuildTask(new RecollectSpanTask { Phase = "Assessment" }));
            }
        }

        private ITask BuildTask(RecollectSpanTask task)
        {
            RecollectSpanTaskControllerViewElements elements = ViewElements();
            // Each phase gets its own views, responder and trial logger; only the elements and the
            // task config are shared.
            return new GeneralTaskBuilder()
                .SetTask(task)
                .SetTaskConfig(_config.taskConfig)
                .SetStimulusView(new RecollectSpanStimulusView(), elements)
                .SetResponseView(new RecollectSpanResponseView(), elements)
                .SetResponder(new GeneralTaskResponder())
                .SetTrialLogger(new RecollectSpanTrialLogger())
                .Build(null);
        }
    }
}
