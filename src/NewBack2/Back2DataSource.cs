/*
 * Loads Back2 trial definitions from a JSON asset and builds four keyed datasets from them:
 * default, practice, remedial and tutorial. Configure must run before DatasetWithKey, because
 * Configure creates the dictionary. Trial items are class instances shared between datasets, so
 * timing written through one dataset also shows in the others.
 */
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2DataSource : ITaskDataSource
    {
        private Back2DataSourceConfig _config;
        private Dictionary<string, Back2Dataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as Back2DataSourceConfig;

            CreateDataSets();
        }

        private void CreateDataSets()
        {
            var loader = (Back2DatasetConfigLoader)new Back2DatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
            _datasets = new Dictionary<string, Back2Dataset>();
            _datasets.Add("default", new Back2Dataset().CreateTrials(_config.fixedTrials, loader).CreateEvaluator());
            // Practice and remedial are both built from fixedPracticeTrials, so they hold the same
            // trials. The tutorial set has no trials and no evaluator.
            _datasets.Add("practice", new Back2Dataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator());
            _datasets.Add("remedial", new Back2Dataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator());
            _datasets.Add("tutorial", new Back2Dataset().CreateZeroTrials());

            // Every non-tutorial set gets the same timing values, so writing them more than once
            // onto shared items gives the same result.
            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
        }

        private void ApplyTiming(Back2Dataset dataset)
        {
            foreach (var trial in dataset.Trials)
            {
                trial.itiDurationSec = _config.timingConfig.itiDuration;
                trial.stimDisplayTime = _config.timingConfig.stimDisplayTime;
                trial.responseTimoutTime = _config.timingConfig.responseTimeOutTime;
                trial.noResponseRequiredTimeoutTime = _config.timingConfig.noResponseRequiredTimeOutTime;
            }
        }

        public virtual Back2Dataset DatasetWithKey(string key)
        {
            // An unknown key is logged and yields null, so callers must check the result.
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[Back2DataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }

            return _datasets[key]; 
        }
    }
}
