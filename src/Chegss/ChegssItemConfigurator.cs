using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// Takes the phase dataset's next trial on each update; HasTrial turns false when it runs out.
    /// </summary>
    public class ChegssItemConfigurator : ITaskItemConfigurator
    {
        private ChegssItemConfiguratorConfig _config;

        public ChegssDatasetItem Trial { get; private set; }
        public bool HasTrial => Trial != null;
        public ChegssItemConfig Stim { get; } = new ChegssItemConfig();

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as ChegssItemConfiguratorConfig;
            return this;
        }

        public void UpdateConfiguration(GeneralTaskItemConfiguratorParams configuratorParams)
        {
            Trial = _config?.dataset?.NextTrial() as ChegssDatasetItem;
            Stim.trialConfig = Trial;
            Stim.timingConfig = _config?.timingConfig;
        }
    }
}
