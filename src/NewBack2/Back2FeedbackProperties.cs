/*
 * Feedback data for one trial: whether it was correct, whether it timed out, and the timing
 * settings.
 */
using TaskPattern;

namespace NewBack2
{
    public class Back2FeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public Back2TimingConfig timingConfig;
    }
}
