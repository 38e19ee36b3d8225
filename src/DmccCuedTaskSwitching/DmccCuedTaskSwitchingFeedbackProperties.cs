/*
 * Per-trial feedback data: whether the response was correct or timed out, plus the timing to use.
 */
using TaskPattern;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public DmccCuedTaskSwitchingTimingConfig timingConfig;
    }
}
