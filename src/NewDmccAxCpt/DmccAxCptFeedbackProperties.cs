using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Per-trial feedback state: whether the probe answer was correct and whether it timed out.
    /// </summary>
    public class DmccAxCptFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public DmccAxCptTimingConfig timingConfig;
    }
}
