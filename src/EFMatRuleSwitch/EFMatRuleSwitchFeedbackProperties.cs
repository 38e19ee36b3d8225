using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The feedback after a rule-switch practice trial: whether it was right, and the timing that
    /// says how long it shows.
    /// </summary>
    public class EFMatRuleSwitchFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public EFMatRuleSwitchTimingConfig timingConfig;
    }
}
