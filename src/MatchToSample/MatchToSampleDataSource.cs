using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace MatchToSample
{
    /// <summary>
    /// Builds the phase datasets from the scene's dataset asset: "default" from its trials (drawn
    /// by the item selector, if any), "practice" and "tutorial" from its practice trials.
    /// </summary>
    public class MatchToSampleDataSource : ITaskDataSource
    {
        private Dictionary<string, MatchToSampleDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            var sourceConfig = (MatchToSampleDataSourceConfig)config;
            _datasets = new Dictionary<string, MatchToSampleDataset>
            {
                { "default", new MatchToSampleDataset(sourceConfig.datasetSourceAsset.trials, sourceConfig.itemSelector) },
                { "practice", new MatchToSampleDataset(sourceConfig.datasetSourceAsset.practiceTrials) },
                { "tutorial", new MatchToSampleDataset(sourceConfig.datasetSourceAsset.practiceTrials) }
            };
        }

        /// <summary>
        /// An unknown key is logged and gives null.
        /// </summary>
        public MatchToSampleDataset DatasetWithKey(string key)
        {
            if (!_datasets.TryGetValue(key, out MatchToSampleDataset dataset))
            {
                Debug.LogError("[MatchToSampleDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
            }
            return dataset;
        }
    }
}
