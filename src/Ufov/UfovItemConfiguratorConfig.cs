using Algorithm.ValueSource;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// What a round's item configurator draws from: its dataset, the stimulus set, the fixation and
    /// mask duration sources (milliseconds), sizing, button opacities and the practice look flags.
    /// </summary>
    public class UfovItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public UfovDataset dataset;
        public UfovStimulusSet stimulusSet;
        public IValueSource fixationDuration;
        public IValueSource maskDuration;
        public UfovSizingConfig sizingConfig;
        public double enabledButtonOpacity;
        public double disabledButtonOpacity;
        public bool enableFacePractice;
        public bool enableStarPractice;
    }
}
