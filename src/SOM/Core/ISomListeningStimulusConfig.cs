using System.Collections.Generic;

namespace SOM.Core
{
    /// <summary>
    /// A Listening trial has one button per clip set; a tap on a button plays its set.
    /// </summary>
    public interface ISomListeningStimulusConfig : ISomStimulusConfig
    {
        List<SomStimulusClipsInfo> ClipSets { get; }
        List<SomResponseButtonConfig> Buttons { get; }
    }
}
