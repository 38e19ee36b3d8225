/*
 * Correctness, timeout flag and timing settings handed to feedback for one trial.
 */
using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public LanneVoTimingConfig timingConfig;
    }
}
