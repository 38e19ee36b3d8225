using EFMatCongruency;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The rule-switch controller's config: the congruency one, with the data read from the task
    /// data archive.
    /// </summary>
    public class EFMatRuleSwitchControllerConfig : EFMatCongruencyTaskControllerConfig
    {
        public IEFMatRuleSwitchDataAccessor dataAccessor;
    }
}
