/*
 * Builds the named trial datasets for the task and hands them out. Configure stores the config and
 * parses the trial JSON once through DmccAxCptDatasetConfigLoader. It then derives six datasets,
 * keyed by the configured datasetId and by the fixed keys practice, remedial, practice2, remedial2
 * and tutorial. Task builders later fetch these by key through DatasetWithKey, so Configure must
 * run before any lookup.
 */
using System.Collections.Generic;
using NewMuri;
using TaskPattern;
using UnityEngine;
using NewDmccAxCpt;

namespace DmccAxCpt {
    public class DmccAxCptDataSource : ITaskDataSource
    {
        private DmccAxCptDataSourceConfig _config;
        
        private Dictionary<string, DmccAxCptDataset> _datasets;


        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as DmccAxCptDataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
     
            // All datasets hold references into the same loader.Items objects, so per-item fields
            // are shared between them.
            var loader = (DmccAxCptDatasetConfigLoader)new DmccAxCptDatasetConfigLoader()
                .Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));

            _datasets = new Dictionary<string, DmccAxCptDataset>();
            // If datasetId equals one of the fixed keys below, Dictionary.Add throws for the
            // duplicate key.
            _datasets.Add(_config.datasetId, new DmccAxCptDataset().CreateTrials(_config.fixedTrials, loader).CreateEvaluator() );
            _datasets.Add("practice", new DmccAxCptDataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator() );
            // remedial is built from the same fixedPracticeTrials list as practice, and remedial2
            // from the same list as practice2, so each pair holds the same items.
            _datasets.Add("remedial", new DmccAxCptDataset().CreateTrials(_config.fixedPracticeTrials, loader).CreateEvaluator() );
            _datasets.Add("practice2", new DmccAxCptDataset().CreateTrials(_config.fixedPractice2Trials, loader).CreateEvaluator() );
            _datasets.Add("remedial2", new DmccAxCptDataset().CreateTrials(_config.fixedPractice2Trials, loader).CreateEvaluator() );
            // The tutorial dataset has no trials, so it has nothing for ApplyTiming below.
            _datasets.Add("tutorial", new DmccAxCptDataset().CreateZeroTrials().CreateEvaluator() );


            // Items reached from several datasets get the same values written more than once,
            // which changes nothing because all values come from one timingConfig.
            ApplyTiming(_datasets[_config.datasetId]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
            ApplyTiming(_datasets["practice2"]);
            ApplyTiming(_datasets["remedial2"]);
            
        }


        /// <summary>
        /// Copies every duration and both response timeouts from the configured timing onto each
        /// trial item, so the item configurator can later read timing per trial.
        /// </summary>
        private void ApplyTiming(DmccAxCptDataset dataset)
        {
            // set timing
            foreach (var stims in dataset.Trials)
            {
                stims.cueDuration = _config.timingConfig.cueDuration;
                stims.delayDuration = _config.timingConfig.delayDuration;
                stims.borderDuration = _config.timingConfig.borderDuration;
                stims.probeDuration = _config.timingConfig.probeDuration;
                stims.itiDuration = _config.timingConfig.itiDuration;
                stims.response1Timeout = _config.timingConfig.response1Timeout;
                stims.response2Timeout = _config.timingConfig.response2Timeout;
            }
        }

        public virtual DmccAxCptDataset DatasetWithKey(string key)
        {
            // An unknown key logs an error and returns null instead of throwing, so callers
            // receive a null dataset.
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[DmccAxCptDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }

            return _datasets[key];
        }


    }
}
