/*
 * Loads the trial JSON once and splits it into named datasets that task builders fetch by key.
 * Configure must run before DatasetWithKey, since it stores the config and builds the dictionary
 * in one step. The 'default' dataset gets the selector algorithm, time and trial-count constraints
 * plus the fixedTrials selection; 'practice' and 'remedial' are built from fixedPracticeTrials
 * without those constraints; 'tutorial' has no trials.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using NewMuri;


namespace DalbeVia
{
    public class DalbeViaDataSource : ITaskDataSource
    {
        private DalbeViaDataSourceConfig _config;
        private Dictionary<string, DalbeViaDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as DalbeViaDataSourceConfig;
            CreateDataSets();
        }

        /// <summary>
        /// Parses the JSON text for the configured dataset id and file once; all three trial
        /// datasets draw their items from that loader.
        /// </summary>
        private void CreateDataSets()
        {
            // CREATE LOADER
            var loader = new DalbeViaDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
            _datasets = new Dictionary<string, DalbeViaDataset>();

            // Dictionary.Add throws on a duplicate key, so each key is added once; a later
            // Configure call starts from a new dictionary.
            _datasets.Add("default", StandardDataset(_config.fixedTrials, loader));
            _datasets.Add("practice", PracticeDataset(_config.fixedPracticeTrials, loader));
            // Remedial uses the same fixedPracticeTrials as practice but is a separate dataset
            // object.
            _datasets.Add("remedial", PracticeDataset(_config.fixedPracticeTrials, loader));
            _datasets.Add("tutorial", TutorialDataset());

            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
        }

        private DalbeViaDataset StandardDataset(string fixedTrials, DatasetConfigLoader loader)
        {
            var dataset = new DalbeViaDataset();
            dataset.SetAlgorithm(_config.SelectorAlgorithm);
            dataset.SetTimeConstraints(_config.TimeConstraint);
            dataset.SetTrialCountConstraints(_config.UseTrialCount, _config.TrialCount);
            dataset.CreateTrials(fixedTrials, (DalbeViaDatasetConfigLoader)loader);
            dataset.CreateEvaluator();
            // Init runs last, after trials and evaluator exist, in every dataset method here.
            dataset.Init();

            return dataset;
        }

        private DalbeViaDataset PracticeDataset(string fixedTrials, DatasetConfigLoader loader)
        {
            var dataset = new DalbeViaDataset();
            dataset.CreateTrials(_config.fixedPracticeTrials, (DalbeViaDatasetConfigLoader)loader);
            dataset.CreateEvaluator();
            dataset.Init();

            return dataset;
        }

        private DalbeViaDataset TutorialDataset()
        {
            var dataset = new DalbeViaDataset();
            dataset.CreateZeroTrials();
            dataset.CreateEvaluator();
            dataset.Init();

            return dataset;
        }

        private void ApplyTiming(DalbeViaDataset dataset)
        {
            foreach (var trial in dataset.Trials)
            {
            }
        }

        /// <summary>
        /// Unknown keys log an error and return null rather than throwing, so only 'default',
        /// 'practice', 'remedial' and 'tutorial' give a dataset.
        /// </summary>
        public virtual DalbeViaDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[DalbeViaDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }
            return _datasets[key];
        }
    }
}
