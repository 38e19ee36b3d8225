using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// A rule-switch trial's timing.
    /// </summary>
    public class EFMatRuleSwitchTrialConfig : GeneralTaskTrialConfig
    {
        public EFMatRuleSwitchTimingConfig timingConfig;
    }
}
