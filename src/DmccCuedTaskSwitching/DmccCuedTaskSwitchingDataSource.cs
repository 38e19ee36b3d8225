/*
 * Builds every named trial list for the task from one JSON trial file. Configure stores the config
 * and loads the file once. Each keyed dataset is then picked from the loaded items by its index
 * string, given an evaluator, and stamped with the configured timing. Builders later fetch a list
 * by key through DatasetWithKey, so Configure must run first.
 */
using NewMuri;
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingDataSource : ITaskDataSource
    {
        private DmccCuedTaskSwitchingDataSourceConfig _config;
        private Dictionary<string, DmccCuedTaskSwitchingDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as DmccCuedTaskSwitchingDataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
            // The JSON text is fetched from the asset set by dataset id and file name, and this
            // single parsed loader feeds every dataset below, so datasets can share the same item
            // objects.
            DatasetConfigLoader loader = new DmccCuedTaskSwitchingDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));
            _datasets = new Dictionary<string, DmccCuedTaskSwitchingDataset>();
            // Each chain first sets Trials, then attaches a new evaluator; the key strings here
            // are the ones builders pass to DatasetWithKey.
            _datasets.Add("default", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedTrials, (DmccCuedTaskSwitchingDatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("practice", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials, (DmccCuedTaskSwitchingDatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("practice2", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials2, (DmccCuedTaskSwitchingDatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("practice3", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials3, (DmccCuedTaskSwitchingDatasetConfigLoader)loader).CreateEvaluator());
            // Remedial lists reuse the practice index strings, so "remedial" selects the same
            // items as "practice", and likewise for the numbered pairs.
            _datasets.Add("remedial", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials, (DmccCuedTaskSwitchingDatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("remedial2", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials2, (DmccCuedTaskSwitchingDatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("remedial3", new DmccCuedTaskSwitchingDataset().CreateTrials(_config.fixedPracticeTrials3, (DmccCuedTaskSwitchingDatasetConfigLoader)loader).CreateEvaluator());
            // The tutorial dataset has no trials, so it is left out of the timing pass below.
            _datasets.Add("tutorial", new DmccCuedTaskSwitchingDataset().CreateZeroTrials().CreateEvaluator());

            // Because items are shared objects and every dataset gets the same timing values, the
            // order of these calls does not change the result.
            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
            ApplyTiming(_datasets["practice2"]);
            ApplyTiming(_datasets["remedial2"]);
            ApplyTiming(_datasets["practice3"]);
            ApplyTiming(_datasets["remedial3"]);
        }

        private void ApplyTiming(DmccCuedTaskSwitchingDataset dataset)
        {
            // Overwrites all five durations on each item in place; the loader sets none of them,
            // so these values are the only timing a trial gets.
            foreach(DmccCuedTaskSwitchingDatasetItem item in dataset.Trials)
            {
                item.cueDuration = _config.timingConfig.cueDuration;
                item.delayDuration = _config.timingConfig.delayDuration;
                item.probeDuration = _config.timingConfig.probeDuration;
                item.feedbackDuration = _config.timingConfig.feedbackDuration;
                item.itiDuration = _config.timingConfig.itiDuration;
            }
        }

        public virtual DmccCuedTaskSwitchingDataset DatasetWithKey(string key)
        {
            // An unknown key logs an error and yields null, so callers must cope with a null
            // dataset.
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError($"[DmccCuedTaskSwitchingDataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
                return null;
            }
            return _datasets[key];
        }
    }
}
