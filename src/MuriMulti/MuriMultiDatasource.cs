/*
 * Parses the trial JSON once and turns it into named datasets that builders fetch by key.
 * Configure must run before DatasetWithKey, because it fills the dictionary. All datasets are
 * built from one loader, so the fixed-trial strings choose subsets of the same parsed items.
 */
using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using NewMuriMulti;

namespace MuriMulti
{
    public class MuriMultiDataSource : ITaskDataSource
    {
        
        private MuriMultiDataSourceConfig _config;

        private Dictionary<string, MuriMultiDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            // A config of another type becomes null here, and CreateDataSets then fails on its
            // first field access.
            _config = config as MuriMultiDataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
            // The JSON text is chosen from the asset set by datasetId and trialJsonFile. The
            // loader is cast back to the MuriMulti type that CreateTrials needs.
            DatasetConfigLoader configLoader = new MuriMultiDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
            // datasetId must be non-null and differ from the fixed keys, because Dictionary.Add
            // throws on a null or duplicate key.
            _datasets = new Dictionary<string, MuriMultiDataset>();
            // The main dataset is registered under datasetId, the practice rounds' under
            // "practice" and "practice2", and an empty one under "tutorial"; other keys return null.
            _datasets.Add(_config.datasetId,
                    new MuriMultiDataset().CreateTrials(_config.fixedTrials, (MuriMultiDatasetConfigLoader)configLoader).CreateEvaluator()
            );
            _datasets.Add("practice", new MuriMultiDataset().CreateTrials(_config.fixedPracticeTrials, (MuriMultiDatasetConfigLoader)configLoader).CreateEvaluator());
            _datasets.Add("practice2", new MuriMultiDataset().CreateTrials(_config.fixedPractice2Trials, (MuriMultiDatasetConfigLoader)configLoader).CreateEvaluator());
            _datasets.Add("tutorial", new MuriMultiDataset().CreateZeroTrials().CreateEvaluator());
            // The tutorial dataset has no trials, so it gets no timing.
            ApplyTiming(_datasets[_config.datasetId]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["practice2"]);
        }

        private void ApplyTiming(MuriMultiDataset dataset) {
            foreach (var item in dataset.Trials) {
                // A timing config itiDuration of 1.5 sets every trial in the dataset to 1.5.
                item.itiDuration = _config.timingConfig.itiDuration;
            }
        }
        
        public virtual MuriMultiDataset DatasetWithKey(string key)
        {
            
            // An unknown key is logged as an error rather than thrown.
            if (!_datasets.ContainsKey(key))
            {
                UnityEngine.Debug.LogError("[MuriMultiDataSource] DatasetWithKey - ERROR: invalid key: "+key+"\n");
                return null;
            }
            return _datasets[key];
        }
    }
}
