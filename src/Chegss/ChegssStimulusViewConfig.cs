using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// The current trial's stimulus and the volume (0 to 1) of the masking noise under it.
    /// </summary>
    public class ChegssStimulusViewConfig : ITaskViewConfig
    {
        public ChegssItemConfig itemConfig;
        public ChegssTimingConfig timingConfig;
        public ISimpleStimulusResponseStimulusOptions stimulusOptions;
        public float noiseVolume;
    }
}
