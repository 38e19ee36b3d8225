using System.Collections.Generic;
using Downloadable;
using LightJson;
using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// Builds a SOM task's datasets from its data source config; CreateDataset builds one from the
    /// stage's files without a data source (the progression reads the buttons that way).
    /// </summary>
    public class SomTaskDataSource<TDataset, TItem> : ITaskDataSource
        where TDataset : SomTaskDataset<TItem>, new()
        where TItem : SomTaskItemConfig, new()
    {
        private SomTaskDataSourceConfig config;

        public void Configure(ITaskDataSourceConfig config)
        {
            this.config = (SomTaskDataSourceConfig)config;
        }

        public TDataset DatasetWithKey(string key)
        {
            return CreateDataset(config.TracksManifestJson, config.TrialDefinitionsJson, config.TracksAssetBundle, config.Trials, key);
        }

        public static TDataset CreateDataset(JsonValue tracksManifestJson, JsonValue trialDefinitionsJson, DownloadableAssetBundle tracksAssetBundle, List<string> trials, string key = "default")
        {
            var dataset = new TDataset();
            dataset.Load(tracksManifestJson, trialDefinitionsJson, tracksAssetBundle, trials, key);
            return dataset;
        }
    }
}
