using System.Collections.Generic;

namespace SOM.Core
{
    /// <summary>
    /// A SMET trial plays its clip sets one after another, after an initial delay and with a delay
    /// between them (seconds).
    /// </summary>
    public interface ISomSmetStimulusConfig : ISomStimulusConfig
    {
        List<SomStimulusClipsInfo> ClipSets { get; }
        float InitialStimulusDelay { get; }
        float BetweenStimuliDelay { get; }
    }
}
