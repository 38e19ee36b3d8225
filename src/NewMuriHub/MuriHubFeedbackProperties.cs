/*
 * Passes a trial's correctness, timeout flag and timing settings to the feedback views.
 */
using TaskPattern;

namespace NewMuriHub
{
    public class MuriHubFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public MuriHubTimingConfig timingConfig;
    }
}
