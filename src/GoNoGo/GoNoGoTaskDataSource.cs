/*
 * Loads a dataset definition and builds named GoNoGo datasets from it, which callers then fetch by
 * key. Configure must be called first: it stores the config and creates the datasets. An
 * "assessment" dataset is always created, and a "remedial" one is added only when the task config
 * enables both practice and remedial. Each dataset parses the same dataset id again, so the two
 * get separate config objects and separate trial and difficulty state.
 */
using System.Collections.Generic;
using LightJson;
using LightJson.Serialization;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace GoNoGo
{
    public class GoNoGoTaskDataSource : ITaskDataSource
    {
        /// <summary>
        /// Filled by CreateDataSets and replaced on each Configure call.
        /// </summary>
        protected Dictionary<string, GoNoGoTaskDataset> _datasets;

        protected GoNoGoTaskDataSourceConfig _config;

        public void Configure(ITaskDataSourceConfig config)
        {
            // A config of any other type makes _config null.
            _config = config as GoNoGoTaskDataSourceConfig;
            CreateDataSets();
        }

        protected GoNoGoTrialStimulusConfigSet LoadTrialDataJson( string dataSetId )
        {
            // An inline JSON override, when present, is used for every dataset id. Otherwise the
            // text comes from the source config's asset set, or from the task config's asset set
            // when the source config has none.
            if( !_config.DatasetSourceJsonOverride.IsNull )
            {
                return GoNoGoTrialStimulusConfigSet.FromJson( (JsonObject)_config.DatasetSourceJsonOverride );
            }
            return GoNoGoTrialStimulusConfigSet.FromJson((JsonObject)JsonReader.Parse(
                    (_config.DatasetSourceAssetSet ?? _config.TaskConfig.DatasetSourceAssetSet).GetJsonText(dataSetId)));
        }

        protected virtual void CreateDataSets()
        {
            _datasets = new Dictionary<string, GoNoGoTaskDataset>();
            // The remedial dataset exists only when practice and remedial are both enabled.
            if (_config.TaskConfig.EnablePractice && _config.TaskConfig.EnableRemedial)
            {
                CreateRemedial();
            }
            CreateAssessment();
        }

        private void CreateAssessment()
        {
            var datasetConfig = new GoNoGoTaskDatasetConfig
            {
                TaskConfig = _config.TaskConfig,
                TrialStimulusConfigs = LoadTrialDataJson(_config.DatasetId)
            };
            // CreateTrials has already run, so the dataset holds its first trial and initialized
            // algorithms.
            _datasets.Add("assessment", (new GoNoGoTaskDataset(datasetConfig).CreateTrials()));
        }

        private void CreateRemedial()
        {
            var datasetConfig = new GoNoGoTaskDatasetConfig
            {
                TaskConfig = _config.TaskConfig,
                TrialStimulusConfigs = LoadTrialDataJson(_config.DatasetId)
            };
            _datasets.Add("remedial", new GoNoGoTaskDataset(datasetConfig).CreateTrials());
        }

        public virtual GoNoGoTaskDataset DatasetWithKey(string key)
        {
            // An unknown key returns null instead of throwing.
            if ( !_datasets.ContainsKey(key) )
            {
                return null;
            }
            return _datasets[key];
        }
    }

    public class GoNoGoTaskDataSourceConfig : ITaskDataSourceConfig
    {
        public GoNoGoTaskConfig TaskConfig { get; set; }

        public DatasetSourceAssetSet DatasetSourceAssetSet { get; set; }

        public string DatasetId { get; set; }

        /// <summary>
        /// When not null, this JSON is cast to an object and used in place of the asset set.
        /// </summary>
        public JsonValue DatasetSourceJsonOverride { get; set; }
    }
}
