using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// Takes a round's trials from its dataset, one per UpdateConfiguration, and gives each its
    /// fixation and mask durations from their value sources. ItemConfig is null once the dataset has
    /// no trial left.
    /// </summary>
    public class UfovItemConfigurator : ITaskItemConfigurator
    {
        public UfovItemConfiguratorConfig Config { get; private set; }
        public UfovItemConfig ItemConfig { get; private set; }
        public int TrialIndex { get; private set; } = -1;

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            Config = config as UfovItemConfiguratorConfig;
            return this;
        }

        public void UpdateConfiguration()
        {
            UfovDatasetItem item = Config.dataset?.NextTrial();
            TrialIndex++;
            ItemConfig = item == null ? null : new UfovItemConfig
            {
                item = item,
                fixationDurationMs = (int)(Config.fixationDuration?.Step() ?? 0),
                maskDurationMs = (int)(Config.maskDuration?.Step() ?? 0),
                stimulusSet = Config.stimulusSet,
                sizingConfig = Config.sizingConfig,
                enabledButtonOpacity = Config.enabledButtonOpacity,
                disabledButtonOpacity = Config.disabledButtonOpacity
            };
        }
    }
}
