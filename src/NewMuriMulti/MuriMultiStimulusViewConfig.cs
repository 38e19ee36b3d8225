using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// The trial's stimulus elements for the stimulus view.
    /// </summary>
    public class MuriMultiStimulusViewConfig : ITaskViewConfig
    {
        public MuriMultiItemConfig itemConfig;
    }
}
