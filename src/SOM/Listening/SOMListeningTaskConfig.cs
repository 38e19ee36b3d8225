/*
 * Property bag for one listening task run: the dataset whose evaluator scores responses, the
 * timing used for inter-trial delays, the continue button label, and also logging metadata, the
 * tracks asset bundle, manifest and trial definition JSON, a tutorial flag and the trial list.
 */
using Downloadable;
using LightJson;
using NewMuri.Core;
using TaskPattern;
using System.Collections.Generic;
using SOM.Core;

namespace SOM.Listening
{
    public class SOMListeningTaskConfig : ITaskConfig
    {
        public SOMListeningTaskDataset Dataset {get; set;}
        public PartLoggingMeta LoggingMeta {get; set;}
        public DownloadableAssetBundle TracksAssetBundle {get; set;}
        public JsonValue TracksManifestJson  {get; set;}
        public JsonValue TrialDefinitionsJson {get; set;}
        public bool TutorialMode { get; set; }
        public string ContinueButtonLabel { get; set; }
        public List<string> Trials {get; set;}
        public SomTimingConfig TimingConfig { get; set; }
    }
}
