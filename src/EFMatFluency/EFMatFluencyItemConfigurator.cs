using System.Collections.Generic;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Gives each fluency trial its item: UpdateConfiguration takes the item at the trial index, as
    /// Trial (with its answer) and as the equation the views show (StimulusItemConfig).
    /// HasItemConfigs is false once the items have run out.
    /// </summary>
    public class EFMatFluencyItemConfigurator : ITaskItemConfigurator
    {
        private List<EFMatFluencyDatasetItem> _items = new List<EFMatFluencyDatasetItem>();

        public int trialIndex { get; private set; } = -1;
        public EFMatFluencyDatasetItem Trial { get; private set; }
        public EFMatFluencyItemConfig StimulusItemConfig { get; private set; }

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _items = (config as EFMatFluencyItemConfiguratorConfig)?.items ?? new List<EFMatFluencyDatasetItem>();
            return this;
        }

        public void UpdateConfiguration(GeneralTaskItemConfiguratorParams configuratorParams)
        {
            trialIndex = configuratorParams.trialIndex;
            Trial = trialIndex >= 0 && trialIndex < _items.Count ? _items[trialIndex] : null;
            StimulusItemConfig = Trial == null ? null : new EFMatFluencyItemConfig
            {
                num1 = Trial.num1,
                num2 = Trial.num2,
                operation = Trial.operationSymbol
            };
        }

        public bool HasItemConfigs()
        {
            return Trial != null;
        }

        public int Count => _items.Count;
    }
}
