namespace MuriHub
{
    using System.Collections.Generic;
    using TaskPattern;
    using NewMuri;

    /*
        - Source for MuriHubDataset instance management.
        - This can return a single dataset, or multiple datasets. For example: by implementating a demand-based loading structure,
          chosen instance selected by key.

        - A dataset is the main storage for a single instance of the task.
        - It includes: a list of each trial, and a set of configuration data
          for the task. For example; instructions delivered by the task.
    */

    /// <summary>
    /// Acquires per-trial data for this task. Defers to underlying Loader if necessary.
    /// </summary>
    public class MuriHubDataSource : ITaskDataSource
    {
        private MuriHubDataSourceConfig _config;

        /// <summary>
        /// Only the "default" key is ever filled.
        /// </summary>
        private Dictionary<string, MuriHubDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as MuriHubDataSourceConfig;

            CreateDataSets();
        }

        // could be on demand.
        private void CreateDataSets()
        {
            // The cast is needed because Load returns the base DatasetConfigLoader type, and the
            // loader must be a MuriHubDatasetConfigLoader.
            DatasetConfigLoader loader = new MuriHubDatasetConfigLoader().Load(_config.datasetSourceAssetSet.GetTextAsset("default"));

            _datasets = new Dictionary<string, MuriHubDataset>();
            _datasets.Add(
                "default",
                new MuriHubDataset().CreateTrials(_config.fixedTrials, (MuriHubDatasetConfigLoader)loader).CreateEvaluator()
            );

            // Timing must be applied after the trials are chosen, because the timing config
            // overrides any per-item defaults.
            ApplyTiming(_datasets["default"]);
        }

        // this could be done better.
        private void ApplyTiming(MuriHubDataset dataset)
        {
            foreach (MuriHubDatasetItem item in dataset.Trials)
            {
                // Every trial gets the same timing; per-item timing from JSON is not supported.
                item.itiDurationSec = _config.timingConfig.itiDurationSec;
                item.stimDisplayTime = _config.timingConfig.stimDisplayTime;
                item.trialTimoutTime = _config.timingConfig.trialTimoutTime;
            }
        }

        public virtual MuriHubDataset DatasetWithKey(string key)
        {
            // An unknown key logs an error and returns null instead of throwing, so callers must
            // handle null.
            if (!_datasets.ContainsKey(key))
            {
                UnityEngine.Debug.LogError($"[MuriHubDataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
                return null;
            }

            return _datasets[key];
        }
    }
}
