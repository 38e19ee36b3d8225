/*
 * Builds the fixation-stability task for its stage. One stimulus view, given the stage's eye
 * tracker, is shared by the task and by CreateStimulusView. The timing is built from the stage's
 * inter-trial interval, passed as both of FromContext's arguments, and then takes the config's
 * forced-stimulus and feedback times.
 */
using Stimuli;
using XRPsys;

namespace XRPsysFixationStability
{
    /// <summary>
    /// Runs the fixation-stability task, which takes no answers: the eye tracker's gaze is what it
    /// measures.
    /// </summary>
    public class XRPsysFixationStabilityTaskController : XRPsysTaskController
    {
        private XRPsysFixationStabilityStimulusView view;

        protected override bool TakesAnswers => false;

        protected override XRPsysTask CreateTask()
        {
            XRPsysFixationStabilityTaskConfig config = ((XRPsysFixationStabilityTaskControllerConfig)Config).taskConfig;
            int interTrialMS = XRPsysTimingConfig.ContextMS<XRPsysFixationStabilityTaskStageInfo>("iTIDuration");
            // CreateStimulusView returns the instance stored here, so it stays null until
            // CreateTask has run.
            view = new XRPsysFixationStabilityStimulusView
            {
                TaskConfig = config,
                EyeTracker = GlobalServiceProvider.GetResourceFromContext<EyeTrackerWrapper>(GlobalServiceProvider.GetContextId<XRPsysFixationStabilityTaskStageInfo>(), "eyeTrackerProxy")
            };
            XRPsysTimingConfig timing = XRPsysTimingConfig.FromContext<XRPsysFixationStabilityTaskStageInfo>(interTrialMS, interTrialMS);
            // A value of zero or less lets the task's fixation wait for the held gaze without
            // limit.
            timing.ForceStimulusMS = config.ForceStimDuration;
            timing.FeedbackMS = config.FeedbackDuration;
            return new XRPsysFixationStabilityTask
            {
                LogName = "XRPsysFixationStability",
                TaskConfig = config,
                View = view,
                Timing = timing
            };
        }

        protected override XRPsysStimulusView CreateStimulusView() => view;
    }
}
