using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The dataset a rule-switch phase runs, and how many of its trials (all when 0 or less).
    /// </summary>
    public class EFMatRuleSwitchItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public EFMatCongruencyDataset dataset;
        public int count;
    }
}
