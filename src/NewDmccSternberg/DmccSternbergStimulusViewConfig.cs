using TaskPattern;

namespace NewDmccSternberg
{
    /// <summary>
    /// The trial's words, probe and durations for the stimulus view.
    /// </summary>
    public class DmccSternbergStimulusViewConfig : ITaskViewConfig
    {
        public DmccSternbergItemConfig itemConfig;
        public DmccSternbergTimingConfig timingConfig;
    }
}
