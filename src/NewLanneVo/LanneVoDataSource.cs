/*
 * Owns every LanneVo dataset for a run. Configure stores the config, reads the trial JSON once
 * into a shared loader, and builds four datasets keyed "default", "practice", "remedial" and
 * "tutorial". Builders fetch these through DatasetWithKey. Only the default dataset gets the
 * selector algorithm and the time and trial-count limits. Practice and remedial are built alike
 * from fixedPracticeTrials, and tutorial has no trials.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoDataSource : ITaskDataSource
    {
        private LanneVoDataSourceConfig _config;
        private Dictionary<string, LanneVoDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            // DatasetWithKey depends on Configure having run, since _datasets is only created in
            // CreateDataSets.
            _config = config as LanneVoDataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
            // The JSON text is chosen by datasetId and trialJsonFile, and every dataset below
            // draws from this one loader.
            NewMuri.DatasetConfigLoader sharedLoader = new LanneVoDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
            _datasets = new Dictionary<string, LanneVoDataset>();
            _datasets.Add("default", StandardDataset(_config.fixedTrials, sharedLoader));
            _datasets.Add("practice", PracticeDataset(_config.fixedPracticeTrials, sharedLoader));
            // A separate dataset object with the same trial selection as practice.
            _datasets.Add("remedial", PracticeDataset(_config.fixedPracticeTrials, sharedLoader));
            _datasets.Add("tutorial", TutorialDataset());
        }

        private LanneVoDataset StandardDataset(string fixedTrials, NewMuri.DatasetConfigLoader loader)
        {
            LanneVoDataset dataset = new LanneVoDataset();
            dataset.SetAlgorithm(_config.SelectorAlgorithm);
            dataset.SetTimeConstraints(_config.TimeConstraint);
            dataset.SetTrialCountConstraints(_config.UseTrialCount, _config.TrialCount);
            dataset.CreateTrials(fixedTrials, loader as LanneVoDatasetConfigLoader);
            dataset.CreateEvaluator();
            // Init comes last, after trials and evaluator are in place.
            dataset.Init();
            return dataset;
        }

        private LanneVoDataset PracticeDataset(string fixedTrials, NewMuri.DatasetConfigLoader loader)
        {
            LanneVoDataset dataset = new LanneVoDataset();
            dataset.CreateTrials(_config.fixedPracticeTrials, loader as LanneVoDatasetConfigLoader);
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        private LanneVoDataset TutorialDataset()
        {
            LanneVoDataset dataset = new LanneVoDataset();
            dataset.CreateZeroTrials();
            dataset.CreateEvaluator();
            dataset.Init();
            return dataset;
        }

        public virtual LanneVoDataset DatasetWithKey(string key) {
            // An unknown key logs an error and returns null instead of throwing.
            if (!_datasets.ContainsKey(key)) {
                Debug.LogError("[LanneVoDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }
            return _datasets[key];
        }
    }
}
