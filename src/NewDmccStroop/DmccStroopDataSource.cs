/*
 * Turns one trial JSON text into four named datasets and serves them by key. Configure stores the
 * config and builds everything at once, so it must run before DatasetWithKey. "default" gets the
 * selector algorithm and the time and trial-count constraints. "practice" and "remedial" are built
 * alike from the practice index list, and "tutorial" has no trials. The configured timing is then
 * written onto every item of the three trial datasets.
 */
using System.Collections.Generic;

using UnityEngine;
using NewMuri;

using NewMuri.Core;
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopDataSource : ITaskDataSource
    {
        private DmccStroopDataSourceConfig _config;
        private Dictionary<string, DmccStroopDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as DmccStroopDataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
            DatasetConfigLoader kaLoader = new KADmccStroopDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile.DownloadPath));
            

            // The JSON is fetched from the asset set by dataset id and download path.
            // StandardDataset and PracticeDataset cast this loader to
            // DmccStroopDatasetConfigLoader.
            DatasetConfigLoader loader = new DmccStroopDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile.DownloadPath));

            _datasets = new Dictionary<string, DmccStroopDataset>();
            _datasets.Add("default", StandardDataset(_config.fixedTrials, loader));
            _datasets.Add("practice", PracticeDataset(_config.fixedPracticeTrials, loader));
            _datasets.Add("remedial", PracticeDataset(_config.fixedPracticeTrials, loader));
            _datasets.Add("tutorial", TutorialDataset());

            // Replaces the per-item durations that came with the data; the tutorial set is skipped
            // because it holds no trials.
            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);

        }

        private DmccStroopDataset StandardDataset(string fixedTrials, DatasetConfigLoader loader)
        {
            DmccStroopDataset dataset = new DmccStroopDataset();
            // The algorithm and constraints are set before trials are created, and Init runs last,
            // once both the trials and the evaluator exist.
            dataset.SetAlgorithm(_config.SelectorAlgorithm);
            dataset.SetTimeConstraints(_config.TimeConstraint);
            dataset.SetTrialCountConstraints(_config.UseTrialCount, _config.TrialCount);
            dataset.CreateTrials(_config.fixedTrials, (DmccStroopDatasetConfigLoader)loader);
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        private DmccStroopDataset PracticeDataset(string fixedTrials, DatasetConfigLoader loader)
        {
            DmccStroopDataset dataset = new DmccStroopDataset();
            dataset.CreateTrials(_config.fixedPracticeTrials, (DmccStroopDatasetConfigLoader)loader);
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        private DmccStroopDataset TutorialDataset()
        {
            DmccStroopDataset dataset = new DmccStroopDataset();
            dataset.CreateZeroTrials();
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        private void ApplyTiming(DmccStroopDataset dataset)
        {
            foreach(DmccStroopDatasetItem item in dataset.Trials)
            {
                // Requires a non-null timingConfig; the 0.25 default of blankDuration is replaced
                // here.
                item.stimulusDuration = _config.timingConfig.stimulusDuration;
                item.iti = _config.timingConfig.iti;
                item.blankDuration = _config.timingConfig.blankDuration;
            }
        }

        public virtual DmccStroopDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                // An unknown key logs an error and returns null, which the calling builder then
                // stores as its dataset.
                Debug.LogError("[DmccStroopDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }

            return _datasets[key];
        }

    }
}
