using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace Chegss
{
    /// <summary>
    /// Builds the phase datasets from the scene's dataset asset: "default" from its trials (drawn
    /// by the item selector, if any), "practice" and "tutorial" from its practice trials.
    /// </summary>
    public class ChegssDataSource : ITaskDataSource
    {
        private Dictionary<string, ChegssDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            var sourceConfig = (ChegssDataSourceConfig)config;
            _datasets = new Dictionary<string, ChegssDataset>
            {
                { "default", new ChegssDataset(sourceConfig.datasetSourceAsset.trials, sourceConfig.itemSelector) },
                { "practice", new ChegssDataset(sourceConfig.datasetSourceAsset.practiceTrials) },
                { "tutorial", new ChegssDataset(sourceConfig.datasetSourceAsset.practiceTrials) }
            };
        }

        /// <summary>
        /// An unknown key is logged and gives null.
        /// </summary>
        public ChegssDataset DatasetWithKey(string key)
        {
            if (!_datasets.TryGetValue(key, out ChegssDataset dataset))
            {
                Debug.LogError("[ChegssDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
            }
            return dataset;
        }
    }
}
