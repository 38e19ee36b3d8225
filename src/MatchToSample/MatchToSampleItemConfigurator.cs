using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// Takes the phase dataset's next trial on each update: at the given level when the difficulty
    /// algorithm sets one, else the next in the dataset's order. HasTrial turns false when none is
    /// left.
    /// </summary>
    public class MatchToSampleItemConfigurator : ITaskItemConfigurator
    {
        private MatchToSampleItemConfiguratorConfig _config;

        public MatchToSampleDatasetItem Trial { get; private set; }
        public bool HasTrial => Trial != null;
        public MatchToSampleItemConfig Stim { get; } = new MatchToSampleItemConfig();

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as MatchToSampleItemConfiguratorConfig;
            return this;
        }

        public void UpdateConfiguration(int? level)
        {
            Trial = level.HasValue
                ? _config?.dataset?.NextTrialAtLevel(level.Value)
                : _config?.dataset?.NextTrial() as MatchToSampleDatasetItem;
            Stim.trialConfig = Trial;
            Stim.timingConfig = _config?.timingConfig;
        }
    }
}
