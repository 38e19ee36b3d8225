/*
 * Holds the timing config and a trial's correct and timed-out flags, set once in the constructor
 * behind private setters.
 */
using TaskPattern;

namespace PolyRules
{
    public class PolyRulesTaskFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public PolyRulesTaskTimingConfig TimingConfig { get; private set; }
        public bool IsCorrect { get; private set; }
        public bool TimedOut { get; private set; }

        public PolyRulesTaskFeedbackProperties(PolyRulesTaskTimingConfig timingConfig, bool isCorrect, bool timedOut)
        {
            TimingConfig = timingConfig;
            IsCorrect = isCorrect;
            TimedOut = timedOut;
        }
    }
}
