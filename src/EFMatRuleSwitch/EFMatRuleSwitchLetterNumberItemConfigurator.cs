using System.Collections.Generic;
using System.Linq;
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Gives each rule-switch trial its item: UpdateConfiguration takes the item at the trial
    /// index (Trial), keeping the one before (PreviousTrial, null on the first trial).
    /// </summary>
    public class EFMatRuleSwitchLetterNumberItemConfigurator : ITaskItemConfigurator
    {
        private List<EFMatCongruencyDatasetItem> _items = new List<EFMatCongruencyDatasetItem>();

        public int trialIndex = -1;

        public int Count => _items.Count;

        public EFMatCongruencyDatasetItem PreviousTrial { get; private set; }

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            var itemConfig = config as EFMatRuleSwitchItemConfiguratorConfig;
            IEnumerable<EFMatCongruencyDatasetItem> items = itemConfig?.dataset?.items ?? new List<EFMatCongruencyDatasetItem>();
            _items = (itemConfig != null && itemConfig.count > 0 ? items.Take(itemConfig.count) : items).ToList();
            return this;
        }

        public void UpdateConfiguration(int index)
        {
            PreviousTrial = index > 0 ? Trial() : null;
            trialIndex = index;
        }

        public EFMatCongruencyDatasetItem Trial()
        {
            return trialIndex >= 0 && trialIndex < _items.Count ? _items[trialIndex] : null;
        }
    }
}
