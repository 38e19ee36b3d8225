/*
 * Builds the voice task's single assessment task with GeneralTaskBuilder and adds it to Tasks. The
 * builder gets the task, its config, stimulus and response views bound to the scene's element
 * sets, a responder, the responder's timing and a trial logger.
 */
using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// The voice task's one assessment task, with the scene's own stimulus and answer views.
    /// </summary>
    public class VoiceTaskTasks : GeneralTaskTasks
    {
        public VoiceTaskConfig VoiceTaskConfig => (VoiceTaskConfig)TaskConfig;

        /// <summary>
        /// A null ViewElements casts to null, and the ?. below then passes null element sets; any
        /// other type throws InvalidCastException.
        /// </summary>
        protected VoiceTaskControllerViewElements VoiceViewElements => (VoiceTaskControllerViewElements)ViewElements;

        protected override void CreateAssessmentTask()
        {
            // The responder's timeout flag and its timing both come from the same VoiceTaskConfig.
            Tasks.Add(new GeneralTaskBuilder()
                .SetTask(new VoiceTaskTask())
                .SetTaskConfig(VoiceTaskConfig)
                .SetStimulusView(CreateStimulusView(), VoiceViewElements?.StimulusElements)
                .SetResponseView(CreateResponseView(), VoiceViewElements?.ResponseElements)
                .SetResponder(new VoiceTaskResponder { UseTimeOut = VoiceTaskConfig.UseTimeOut })
                .SetResponderConfig(new GeneralTaskResponderConfig { timingConfig = VoiceTaskConfig.TimingConfig })
                .SetTrialLogger(new VoiceTaskTrialLogger())
                .Build(VoiceTaskConfig.BuilderConfig));
        }

        /// <summary>
        /// Subclasses override these two factories to swap in other views; the builder takes
        /// whatever they return.
        /// </summary>
        protected virtual GeneralTaskView CreateStimulusView() => new VoiceTaskStimulusView();

        protected virtual GeneralTaskResponseView CreateResponseView() => new VoiceTaskResponseView();
    }
}
