using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The trial the rule-switch views show.
    /// </summary>
    public class EFMatRuleSwitchTrialViewConfig : ITaskViewConfig
    {
        public EFMatCongruencyDatasetItem item;
    }
}
