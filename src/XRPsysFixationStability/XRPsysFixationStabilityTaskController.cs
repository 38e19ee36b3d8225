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
            view = new XRPsysFixationStabilityStimulusView
            {
                TaskConfig = config,
                EyeTracker = GlobalServiceProvider.GetResourceFromContext<EyeTrackerWrapper>(GlobalServiceProvider.GetContextId<XRPsysFixationStabilityTaskStageInfo>(), "eyeTrackerProxy")
            };
            return new XRPsysFixationStabilityTask
            {
                LogName = "XRPsysFixationStability",
                TaskConfig = config,
                View = view,
                Timing = new XRPsysTimingConfig
                {
                    InterTrialMinimumMS = interTrialMS,
                    InterTrialMaximumMS = interTrialMS,
                    DurableFixationMS = XRPsysTimingConfig.ContextMS<XRPsysFixationStabilityTaskStageInfo>("DurableFixationDuration"),
                    AttentionCueMS = XRPsysTimingConfig.ContextMS<XRPsysFixationStabilityTaskStageInfo>("AttentionCueDuration"),
                    ForceStimulusMS = XRPsysTimingConfig.ContextMS<XRPsysFixationStabilityTaskStageInfo>("ForceStimulusDuration"),
                    FeedbackMS = config.FeedbackDuration
                }
            };
        }

        protected override XRPsysStimulusView CreateStimulusView() => view;
    }
}
