using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace NewVelveTor
{
    /// <summary>
    /// Loads the trial JSON once (the file at trialJsonFile when it exists, else the text asset of
    /// datasetId) and builds the phase datasets from it: "default" from the fixed trials with the
    /// item selector, time and trial-count constraints; "practice" and "remedial" from the fixed
    /// practice trials; "tutorial" with no trials.
    /// </summary>
    public class VelveTorDataSource : ITaskDataSource
    {
        private VelveTorDataSourceConfig _config;
        private Dictionary<string, VelveTorDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            // Any other config type gives null, and CreateDataSets then throws.
            _config = config as VelveTorDataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
            var jsonText = _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile);
            var loader = (VelveTorDatasetConfigLoader)new VelveTorDatasetConfigLoader().Load(null, jsonText);

            _datasets = new Dictionary<string, VelveTorDataset>
            {
                { "default", StandardDataset(loader) },
                { "practice", PracticeDataset(loader) },
                { "remedial", PracticeDataset(loader) },
                { "tutorial", new VelveTorDataset().CreateZeroTrials().CreateEvaluator() }
            };
        }

        private VelveTorDataset StandardDataset(VelveTorDatasetConfigLoader loader)
        {
            var dataset = new VelveTorDataset();
            dataset.SetAlgorithm(_config.SelectorAlgorithm);
            dataset.SetTimeConstraints(_config.TimeConstraint);
            dataset.SetTrialCountConstraints(_config.UseTrialCount, _config.TrialCount);
            dataset.CreateTrials(_config.fixedTrials, loader).CreateEvaluator().Init();
            return dataset;
        }

        private VelveTorDataset PracticeDataset(VelveTorDatasetConfigLoader loader)
        {
            var dataset = new VelveTorDataset();
            dataset.CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator().Init();
            return dataset;
        }

        /// <summary>
        /// An unknown key is logged and gives null.
        /// </summary>
        public virtual VelveTorDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[VelveTorDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }
            return _datasets[key];
        }
    }
}
