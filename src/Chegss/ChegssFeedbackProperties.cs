/*
 * The practice answer view reads these: correctness, timeout, and feedbackDuration from the
 * timing.
 */
using TaskPattern;

namespace Chegss
{
    public class ChegssFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public ChegssTimingConfig timingConfig;
    }
}
