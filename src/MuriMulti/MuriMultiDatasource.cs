using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using NewMuriMulti;

namespace MuriMulti
{
    /// <summary>
    /// Loads trials once from JSON and serves them by key.
    /// </summary>
    public class MuriMultiDataSource : ITaskDataSource
    {
        
        private MuriMultiDataSourceConfig _config;

        private Dictionary<string, MuriMultiDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as MuriMultiDataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
            // The JSON is chosen by datasetId and trialJsonFile from the asset set.
            DatasetConfigLoader configLoader = new MuriMultiDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
            _datasets = new Dictionary<string, MuriMultiDataset>();
            // Only one dataset is registered, under datasetId; other keys return null.
            _datasets.Add(_config.datasetId,
                    new MuriMultiDataset().CreateTrials(_config.fixedTrials, (MuriMultiDatasetConfigLoader)configLoader).CreateEvaluator()
            );
            // Overwrites every trial's ITI with the configured value, replacing any value read
            // from the file.
            ApplyTiming(_datasets[_config.datasetId]);
        }

        private void ApplyTiming(MuriMultiDataset dataset) {
            foreach (var item in dataset.Trials) {
                item.itiDuration = _config.timingConfig.itiDuration;
            }
        }
        
        public virtual MuriMultiDataset DatasetWithKey(string key)
        {
            
            // Unknown keys log an error and return null instead of throwing.
            if (!_datasets.ContainsKey(key))
            {
                UnityEngine.Debug.LogError("[MuriMultiDataSource] DatasetWithKey - ERROR: invalid key: "+key+"\n");
                return null;
            }
            return _datasets[key];
        }
    }
}
