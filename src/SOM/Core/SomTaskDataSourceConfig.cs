using System.Collections.Generic;
using Downloadable;
using LightJson;
using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// Where a SOM task's trials come from: the tracks bundle and manifest, the trial definitions
    /// and the ids of the trials to run (null: all).
    /// </summary>
    public class SomTaskDataSourceConfig : ITaskDataSourceConfig
    {
        public DownloadableAssetBundle TracksAssetBundle { get; set; }
        public JsonValue TracksManifestJson { get; set; }
        public JsonValue TrialDefinitionsJson { get; set; }
        public List<string> Trials { get; set; }
    }
}
