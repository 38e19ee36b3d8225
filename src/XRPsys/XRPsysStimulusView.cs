using System;
using TaskPattern;

namespace XRPsys
{
    /// <summary>
    /// Shows an XRPsys stimulus for the stimulus time and the trial feedback for the feedback time;
    /// nothing is drawn.
    /// </summary>
    public class XRPsysStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        public XRPsysTimingConfig Timing;

        protected override bool DoPresent()
        {
            RunAfterDelay(Timing.StimulusMS / 1000f, PresentDone);
            return true;
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            RunAfterDelay(Timing.FeedbackMS / 1000f, () => done?.Invoke(this));
        }
    }
}
