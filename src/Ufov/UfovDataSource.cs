/*
 * Builds and holds the named trial datasets for a UFOV session. Configure stores the config and
 * rebuilds the dictionary, so it must run before DatasetWithKey. Which of "practice", "remedial"
 * and "assessment" exist depends on the config flags. Task builders later fetch their dataset by
 * these keys.
 */
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace Ufov
{
    /// <summary>
    /// Ufov task data source.
    /// </summary>
    public class UfovDataSource : ITaskDataSource
    {
        public List<UfovStimulusSet> StimulusSets { get; set; }

        private UfovDataSourceConfig _config;
        private Dictionary<string, UfovDataset> _datasets;

        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as UfovDataSourceConfig;
            CreateDataSets();
        }

        protected virtual void CreateDataSets()
        {
            _datasets = new Dictionary<string, UfovDataset>();

            // In any task-only mode, all three datasets are created, whichever single mode was
            // picked.
            if (_config.taskOnlyType != UfovTaskConfig.TaskOnlyType.None)
            {
                AddPractice();
                AddRemedial();
                AddAssessment();
                return;
            }

            // Remedial is added only inside the practice branch, so with practice off there is no
            // "remedial" key even if enableRemedial is true.
            if (_config.enablePractice)
            {
                AddPractice();
                if (_config.enableRemedial)
                {
                    AddRemedial();
                }
            }
            AddAssessment();
        }

        private void AddPractice()
        {
            var customPresentationDurationsMs = new List<int>();
            var customSpoke = new List<int>();
            var customFocus = new List<int>();
            // The three lists are read by position: the first practice trial is 1000 ms with focus
            // 0 and spoke 0, and the last is 250 ms with focus 1 and spoke 6.
            customPresentationDurationsMs.AddRange(new List<int>() { 1000, 500, 250 });
            customFocus.AddRange(new List<int>() { 0, 0, 1 });
            customSpoke.AddRange(new List<int>() { 0, 2, 6 });
            // Dictionary.Add throws on a duplicate key; each Add method runs at most once per
            // rebuild, because the dictionary is recreated first.
            _datasets.Add("practice", new UfovDataset(_config).CreateCustomTrials(customPresentationDurationsMs, customFocus, customSpoke).CreateEvaluator());
        }

        private void AddRemedial()
        {
            var customPresentationDurationsMs = new List<int>();
            var customSpoke = new List<int>();
            var customFocus = new List<int>();
            customPresentationDurationsMs.AddRange(new List<int>() { 1100, 600, 350 });
            customSpoke.AddRange(new List<int>() { 4, 2, 1 });
            customFocus.AddRange(new List<int>() { 0, 1, 1 });
            _datasets.Add("remedial", new UfovDataset(_config).CreateCustomTrials(customPresentationDurationsMs, customFocus, customSpoke).CreateEvaluator());
        }

        private void AddAssessment()
        {
            _datasets.Add("assessment", new UfovDataset(_config).CreateTrials().CreateEvaluator());
        }

        /// <summary>
        /// An unknown key logs an error and returns null, so callers receive a null dataset rather
        /// than an exception.
        /// </summary>
        public virtual UfovDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError("[UfovDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null;
            }
            return _datasets[key];
        }
    }
}
