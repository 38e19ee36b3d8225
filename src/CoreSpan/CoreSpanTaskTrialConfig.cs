/*
 * Hands a trial the timing settings that CoreSpanTask passes in NextTrial.
 */
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanTaskTrialConfig : ITaskTrialConfig
    {
        public CoreSpanTimingConfig timingConfig;
    }
}
