/*
 * Carries correctness, timeout state and timing to trial feedback.
 */
using TaskPattern;


namespace NewDmccSternberg
{
    public class DmccSternbergFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public DmccSternbergTimingConfig timingConfig;
    }
}
