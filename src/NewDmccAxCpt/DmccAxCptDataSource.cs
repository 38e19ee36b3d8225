/*
 * Loads the trial list once from a JSON text and builds a fixed set of named datasets from it,
 * each with its own evaluator. Configure must be called before DatasetWithKey, because it stores
 * the config and creates the dictionary; calling DatasetWithKey first throws on the null
 * dictionary. Index strings from the config pick subsets of the loaded items for each dataset.
 * Timing values from the config are then written onto the items of every dataset except
 * "old_tutorial".
 */
using System.Collections.Generic;
using NewMuri;
using TaskPattern;
using UnityEngine;
using DmccAxCpt;


namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt data source class.
    /// </summary>
    public class DmccAxCptDataSource : ITaskDataSource
    {
        /// <summary>
        /// Set by Configure through an "as" cast; a config of another type leaves this null, and
        /// CreateDataSets then throws.
        /// </summary>
        private DmccAxCptDataSourceConfig _config;
        

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as DmccAxCptDataSourceConfig;
            CreateDataSets();
        }
        
        private Dictionary<string, DmccAxCptDataset> _datasets;
        private void CreateDataSets()
        {
            // The JSON text is looked up in the asset set by dataset id and download path. If Load
            // does not return a DmccAxCptDatasetConfigLoader, the "as" casts below pass null, and
            // CreateTrials then gives each dataset an empty list.
            var configLoader = new DmccAxCptDatasetConfigLoader().Load(null,
                                        _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile.DownloadPath));
            _datasets = new Dictionary<string, DmccAxCptDataset>();
            
            
            // An empty fixedTrials string makes this dataset use the loader's whole Items list;
            // otherwise it gets only the listed indices. For example, "0, 2,9" with 5 loaded items
            // yields items 0 and 2, since 9 is out of range.
            _datasets.Add("default",
                            new DmccAxCptDataset()
                                .CreateTrials(_config.fixedTrials, configLoader as DmccAxCptDatasetConfigLoader)
                                .CreateEvaluator());

            // "practice" and "remedial" are built from the same index string, as are "practice2"
            // and "remedial2", so each pair holds the same items in separate datasets.
            _datasets.Add("practice",
                new DmccAxCptDataset()
                    .CreateTrials(_config.fixedPracticeTrials, configLoader as DmccAxCptDatasetConfigLoader)
                    .CreateEvaluator());

            _datasets.Add("remedial",
                new DmccAxCptDataset()
                    .CreateTrials(_config.fixedPracticeTrials, configLoader as DmccAxCptDatasetConfigLoader)
                    .CreateEvaluator());

            _datasets.Add("practice2",
                new DmccAxCptDataset()
                    .CreateTrials(_config.fixedPractice2Trials, configLoader as DmccAxCptDatasetConfigLoader)
                    .CreateEvaluator());

            _datasets.Add("remedial2",
                new DmccAxCptDataset()
                    .CreateTrials(_config.fixedPractice2Trials, configLoader as DmccAxCptDatasetConfigLoader)
                    .CreateEvaluator());

            // This dataset has no trials, so it receives no timing below.
            _datasets.Add("old_tutorial",
                new DmccAxCptDataset()
                    .CreateZeroTrials()
                    .CreateEvaluator());

            
            
            // The datasets can hold the same item objects as the loader and as each other, so
            // timing is written per item; the values are identical each time, so writing them more
            // than once is harmless.
            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
            ApplyTiming(_datasets["practice2"]);
            ApplyTiming(_datasets["remedial2"]);
        }
        
        private void ApplyTiming(DmccAxCptDataset dataset)
        {
            // This overwrites every item's timing with the shared config values, replacing
            // whatever the loader set. It throws if timingConfig is null and there is at least one
            // trial.
            foreach (var item in dataset.Trials)
            {
                item.cueDuration = _config.timingConfig.cueDuration;
                item.delayDuration = _config.timingConfig.delayDuration;
                item.borderDuration = _config.timingConfig.borderDuration;
                item.probeDuration = _config.timingConfig.probeDuration;
                item.itiDuration = _config.timingConfig.itiDuration;

                item.response1Timeout = _config.timingConfig.response1Timeout;
                item.response2Timeout = _config.timingConfig.response2Timeout;
                
                item.fixedStimDuration = _config.timingConfig.fixedStimDuration;
            }
        }

        public virtual DmccAxCptDataset DatasetWithKey(string key)
        {
            // An unknown key logs an error and returns null, so the caller gets no dataset.
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[DmccAxCptDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }

            return _datasets[key];
        }
    }
}
