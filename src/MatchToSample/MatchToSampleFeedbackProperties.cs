/*
 * Per-trial feedback: correctness, timeout, and the timing whose feedbackDuration sets how long
 * feedback shows.
 */
using TaskPattern;

namespace MatchToSample
{
    public class MatchToSampleFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public MatchToSampleTimingConfig timingConfig;
    }
}
