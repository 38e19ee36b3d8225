/*
 * Each Create method adds its phase to Tasks when the stage's flags allow it. Build wires every
 * phase with its own new views, responder and logger, but all phases share the same config and
 * view elements. The phases share the config's algorithm, so the level the assessment moves is the
 * one every phase reads.
 */
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// The direction phases the stage asks for: the tutorial (its cue shown when no answer comes),
    /// practice and remedial (a few trials each, with feedback), and the assessment, which the
    /// adaptive algorithm runs; with Task Only, the assessment alone.
    /// </summary>
    public class DirectionTaskTasks : GeneralTaskTasks
    {
        /// <summary>
        /// Two tutorial trials, and three each for practice and remedial.
        /// </summary>
        public const int TutorialTrials = 2;
        public const int PracticeTrials = 3;

        private DirectionTaskConfig DirectionConfig => (DirectionTaskConfig)TaskConfig;

        protected override void CreateTutorialTask()
        {
            if (DirectionConfig.EnableTutorial && !DirectionConfig.TaskOnly)
            {
                Tasks.Add(Build(new DirectionTaskTask { Phase = "Tutorial", TrialCount = TutorialTrials }));
            }
        }

        protected override void CreatePracticeTask()
        {
            if (DirectionConfig.EnablePractice && !DirectionConfig.TaskOnly)
            {
                Tasks.Add(Build(new DirectionTaskTask { Phase = "Practice", TrialCount = PracticeTrials }));
            }
        }

        protected override void CreateRemedialTask()
        {
            // Also requires practice, because remedial only follows a failed practice.
            if (DirectionConfig.EnablePractice && DirectionConfig.EnableRemedial && !DirectionConfig.TaskOnly)
            {
                Tasks.Add(Build(new DirectionTaskRemedialTask { Phase = "Remedial", TrialCount = PracticeTrials }));
            }
        }

        protected override void CreateAssessmentTask()
        {
            // Always added, whatever the flags; its TrialCount stays at the default, so only the
            // algorithm ends it.
            Tasks.Add(Build(new DirectionTaskTask { Phase = "Assessment" }));
        }

        private ITask Build(DirectionTaskTask task)
        {
            // The elements may be null, and then the views get null element sets.
            var elements = (DirectionTaskControllerViewElements)ViewElements;
            // The tutorial responder never times out, so the tutorial's cue can show whatever
            // UseTimeOut is.
            return new GeneralTaskBuilder()
                .SetTask(task)
                .SetTaskConfig(DirectionConfig)
                .SetStimulusView(CreateStimulusView(), elements?.StimulusElements)
                .SetResponseView(new DirectionTaskResponseView(), elements)
                .SetResponder(new DirectionTaskResponder { UseTimeOut = DirectionConfig.UseTimeOut && task.Phase != "Tutorial" })
                .SetResponderConfig(new GeneralTaskResponderConfig { timingConfig = DirectionConfig.TimingConfig })
                .SetTrialLogger(new DirectionTaskTrialLogger())
                .Build(DirectionConfig.BuilderConfig);
        }

        /// <summary>
        /// Virtual, so a derived builder can supply another stimulus view.
        /// </summary>
        protected virtual GeneralTaskView CreateStimulusView() => new DirectionTaskStimulusView();
    }
}
