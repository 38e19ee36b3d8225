/*
 * Supplies the task's datasets. Configure stores the config and builds a single dataset under the
 * key "assessment", whose trials come from JSON trial data and the configured generation
 * properties. The JSON comes from the override value when it is set, otherwise from the asset set
 * by dataset id.
 */
using System.Collections.Generic;
using LightJson;
using LightJson.Serialization;
using NewMuri;
using TaskPattern;
using UnityEngine.Serialization;


namespace PolyRules
{
    public class PolyRulesTaskDataSource : ITaskDataSource
    {
        protected PolyRulesTaskDataSourceConfig _config;

        protected Dictionary<string, PolyRulesTaskDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            // The config must be a PolyRulesTaskDataSourceConfig, because building the dataset
            // reads its fields right away.
            _config = config as PolyRulesTaskDataSourceConfig;
            CreateDataSets();
        }

        protected PolyRulesTrialDataConfigSet LoadTrialDataJson(string dataSetId)
        {
            if (!_config.DatasetSourceJsonOverride.IsNull)
            {
                return PolyRulesTrialDataConfigSet.FromJson(_config.DatasetSourceJsonOverride.AsJsonObject);
            }
            return PolyRulesTrialDataConfigSet.FromJson(JsonReader.Parse(_config.DatasetSourceAssetSet.GetJsonText(dataSetId, null)).AsJsonObject);
        }

        protected virtual void CreateDataSets()
        {
            _datasets = new Dictionary<string, PolyRulesTaskDataset>();
            CreateAssessment();
        }

        private void CreateAssessment()
        {
            var config = new PolyRulesTaskDatasetConfig
            {
                TrialDataConfigs = LoadTrialDataJson(_config.DatasetId),
                TrialGenerationProps = _config.TrialGenerationProps,
                MinTrialsBetweenSwaps = _config.MinTrialsBetweenSwaps,
                MaxTrialsBetweenSwaps = _config.MaxTrialsBetweenSwaps
            };
            // CreateTrials returns the dataset itself, with its first trial already generated.
            _datasets.Add("assessment", new PolyRulesTaskDataset(config).CreateTrials());
        }

        public virtual PolyRulesTaskDataset DatasetWithKey(string key)
        {
            // An unknown key yields null rather than throwing.
            if (!_datasets.ContainsKey(key))
            {
                return null;
            }
            return _datasets[key];
        }
    }
}
