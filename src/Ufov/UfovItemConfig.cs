using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// One trial as the views show it: the dataset item, this trial's fixation and mask durations
    /// (milliseconds) and the look shared by every trial.
    /// </summary>
    public class UfovItemConfig : ITaskViewConfig
    {
        public UfovDatasetItem item;
        public int fixationDurationMs;
        public int maskDurationMs;
        public UfovStimulusSet stimulusSet;
        public UfovSizingConfig sizingConfig;
        public double enabledButtonOpacity;
        public double disabledButtonOpacity;
    }
}
