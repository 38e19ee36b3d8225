/*
 * Builds and holds the trials for a task from a JSON text asset. Configure stores the config and
 * at once builds a single dataset under the key "default", so DatasetWithKey works only after
 * Configure. Every trial in that dataset then takes its timing values from the config's timing
 * settings.
 */
using UnityEngine;
using System.Collections.Generic;
using TaskPattern;
using NewMuri;
using NewMuri.Core;

namespace NewMuriHub
{
    public class MuriHubDataSource : ITaskDataSource
    {
        MuriHubDataSourceConfig _config;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as MuriHubDataSourceConfig;
            CreateDataSets();
        }

        Dictionary<string, MuriHubDataset> _datasets;

        void CreateDataSets()
        {
            DatasetConfigLoader loader = new MuriHubDatasetConfigLoader().Load(
                _config.datasetSourceAssetSet.GetTextAsset("default"));
            _datasets = new Dictionary<string, MuriHubDataset>();
            _datasets.Add("default",
                new MuriHubDataset()
                .CreateTrials(_config.fixedTrials, (MuriHubDatasetConfigLoader)loader)
                .CreateEvaluator());
            ApplyTiming(_datasets["default"]);
        }

        void ApplyTiming(MuriHubDataset dataset)
        {
            foreach (var trial in dataset.Trials)
            {
                // Replaces each item's built-in timing defaults with the configured values.
                trial.itiDurationSec = _config.timingConfig.itiDurationSec;
                trial.stimDisplayTime = _config.timingConfig.stimDisplayTime;
                trial.trialTimoutTime = _config.timingConfig.trialTimoutTime;
            }
        }

        public virtual MuriHubDataset DatasetWithKey(string key)
        {
            // An unknown key logs an error and returns null; "default" is the only key ever added.
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[MuriHubDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }

            return _datasets[key];
        }
    }
}
