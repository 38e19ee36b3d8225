using TaskPattern;
using NewVelveTor;

namespace VelveTor
{
    /// <summary>
    /// The trial's stimulus word and ink, and its timing (the fixation mark shows for itiDuration
    /// before the word).
    /// </summary>
    public class VelveTorStimulusViewConfig : ITaskViewConfig
    {
        public VelveTorItemConfig itemConfig;
        public VelveTorTimingConfig timingConfig;
    }
}
