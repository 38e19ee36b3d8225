using TaskPattern;

namespace VelveTor
{
    /// <summary>
    /// What a trial's feedback is chosen from: whether it was correct and whether it timed out.
    /// </summary>
    public class VelveTorFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public VelveTorTimingConfig timingConfig;
    }
}
