using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// The trial's stimulus, its timing, and how far the stimulus word sits above (positive) or
    /// below the centre of its container.
    /// </summary>
    public class VelveTorStimulusViewConfig : ITaskViewConfig
    {
        public VelveTorItemConfig itemConfig;
        public VelveTorTimingConfig timingConfig;
        public double stimulusVerticalOffset;
    }
}
