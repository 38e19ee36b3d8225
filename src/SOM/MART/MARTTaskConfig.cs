using System.Collections.Generic;
using Downloadable;
using LightJson;
using NewMuri.Core;
using SOM.Core;
using TaskPattern;

namespace SOM.MART
{
    /// <summary>
    /// Task-wide MART settings shared by every trial.
    /// </summary>
    public class MARTTaskConfig : ITaskConfig
    {
        public MARTTaskDataset Dataset { get; set; }
        public PartLoggingMeta LoggingMeta { get; set; }
        public DownloadableAssetBundle TracksAssetBundle { get; set; }
        public JsonValue TracksManifestJson { get; set; }
        public JsonValue TrialDefinitionsJson { get; set; }
        public bool TutorialMode { get; set; }
        public SomTimingConfig TimingConfig { get; set; }
        public List<string> Trials { get; set; }

        /// <summary>
        /// Whether a trial that asks for one tap ends at that tap, the music fading out over the
        /// fade-out duration (seconds).
        /// </summary>
        public bool EndTrialEarlyForSingleTap { get; set; }
        public double EndTrialEarlyFadeOutDuration { get; set; }
    }
}
