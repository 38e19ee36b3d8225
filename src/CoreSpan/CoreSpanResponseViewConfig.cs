/*
 * Carries the answer view's target sequence, read by GetSequence, and timing.
 */
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanResponseViewConfig : ITaskViewConfig
    {
        public string targetSequence;
        public CoreSpanTimingConfig timingConfig;
    }
}
