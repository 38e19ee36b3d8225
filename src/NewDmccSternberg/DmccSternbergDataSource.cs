/*
 * Builds four named datasets once, when Configure is called. It reads one trial JSON from the
 * asset set and parses it with the config loader. It then builds the default, practice, remedial
 * and tutorial datasets from that same loader, each with its own evaluator. Default picks items
 * with fixedTrials, practice and remedial both use fixedPracticeTrials, and tutorial is empty.
 * Timing from the config is then copied onto every trial of the three non-empty sets. Callers
 * fetch a set by key through DatasetWithKey.
 */
using System.Collections.Generic;
using LightJson;
using UnityEngine;
using TaskPattern;
using NewMuri;
using NewMuri.Core;

namespace NewDmccSternberg
{
    public class DmccSternbergDataSource : ITaskDataSource
    {
        private DmccSternbergDataSourceConfig _config;

        /// <summary>
        /// Required by ITaskDataSource
        /// </summary>
        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as DmccSternbergDataSourceConfig;
            // Configure must run before DatasetWithKey, because _datasets is only created here,
            // and CreateDataSets reads _config, so the config must be a
            // DmccSternbergDataSourceConfig.
            CreateDataSets();
        }

        void CreateDataSets()
        {
            //all datasets use the same trial structure: do loading only one
            var jsonString = _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile);
            // The loader is given null for its first argument and the JSON text for its second,
            // and its parsed Items are shared by every dataset below.
            var loader = (DmccSternbergDatasetConfigLoader) new DmccSternbergDatasetConfigLoader().Load(null,  jsonString);
            Debug.Log(loader);

            //create
            _datasets = new Dictionary<string, DmccSternbergDataset>();
            // An empty fixedTrials takes every loaded item, and a list such as "0,3,5" picks items
            // by index in that order.
            _datasets.Add("default", new DmccSternbergDataset().CreateTrials(_config.fixedTrials, loader).CreateEvaluator() );
            _datasets.Add("practice", new DmccSternbergDataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator() );
            // Practice and remedial are separate dataset objects built from the same index list,
            // so they hold the same item objects, and with an empty list both point at
            // loader.Items itself.
            _datasets.Add("remedial", new DmccSternbergDataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator() );
            _datasets.Add("tutorial", new DmccSternbergDataset().CreateZeroTrials().CreateEvaluator() );


            //add timing
            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
        }

        void ApplyTiming(DmccSternbergDataset dataset)
        {
            foreach(var trial in dataset.Trials)
            {
                // Timing is written onto the item objects, and the three datasets share items from
                // one loader, so a trial's timing cannot differ between them.
                trial.list1Duration = _config.timingConfig.list1Duration;
                trial.list2Duration = _config.timingConfig.list2Duration;
                trial.delay = _config.timingConfig.delay;
                trial.probeDuration = _config.timingConfig.probeDuration;
                trial.iti = _config.timingConfig.iti;
            }
        }

        //dataset management
        private Dictionary<string, DmccSternbergDataset> _datasets;

        public virtual DmccSternbergDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[DmccSternbergDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                // Unknown keys are logged and yield null, so callers must handle a null dataset.
                return null;
            }
            return _datasets[key];
        }
    }
}
