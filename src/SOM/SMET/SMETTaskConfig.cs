/*
 * Settings for one task run: the dataset with its evaluator, logging metadata, downloadable
 * tracks, trial definitions, timing and response options. The task reads timing, early-response
 * and button settings from here each time it builds a trial's view configs.
 */
using System.Collections.Generic;
using Downloadable;
using LightJson;
using NewMuri.Core;
using SOM.Core;
using TaskPattern;

namespace SOM.SMET
{
    public class SMETTaskConfig : ITaskConfig
    {
        public SMETTaskDataset Dataset { get; set; }
        public PartLoggingMeta LoggingMeta { get; set; }
        public DownloadableAssetBundle TracksAssetBundle { get; set; }
        public JsonValue TracksManifestJson { get; set; }
        public JsonValue TrialDefinitionsJson { get; set; }
        public bool TutorialMode { get; set; }
        public SomTimingConfig TimingConfig { get; set; }

        public List<string> Trials { get; set; }
        public bool AllowEarlyResponses { get; set; }
        public double EarlyResponsesFadeOutDuration { get; set; }

        public string SameButtonLabel { get; set; }
        public string DifferentButtonLabel { get; set; }
        public bool SwapButtons { get; set; }
    }
}
