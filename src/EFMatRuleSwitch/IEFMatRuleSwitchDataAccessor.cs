using System.Collections.Generic;
using EFMatCongruency;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The rule-switch datasets read from the task data archive, by key.
    /// </summary>
    public interface IEFMatRuleSwitchDataAccessor
    {
        Dictionary<string, EFMatCongruencyDataset> Datasets { get; }
    }
}
