using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// The trial's colour word and its durations.
    /// </summary>
    public class DmccStroopStimulusViewConfig : ITaskViewConfig
    {
        public DmccStroopItemConfig itemConfig;
        public DmccStroopTimingConfig timingConfig;
    }
}
