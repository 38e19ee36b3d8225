using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace EFMatCongruency
{
    /// <summary>
    /// Holds a congruency task's datasets by key ("letter_practice", "number_assessment",
    /// "letternumber_practice"...), as its data config hands them over.
    /// </summary>
    public class EFMatCongruencyDataSource : ITaskDataSource
    {
        private Dictionary<string, EFMatCongruencyDataset> _datasets = new Dictionary<string, EFMatCongruencyDataset>();

        public void Configure(ITaskDataSourceConfig config)
        {
            _datasets = (config as EFMatCongruencyDataSourceConfig)?.datasets ?? new Dictionary<string, EFMatCongruencyDataset>();
        }

        /// <summary>
        /// The dataset with this key; an empty one (and an error logged) when there is none.
        /// </summary>
        public EFMatCongruencyDataset DatasetWithKey(string key)
        {
            if (!_datasets.TryGetValue(key, out EFMatCongruencyDataset dataset))
            {
                Debug.LogError($"[EFMatCongruencyDataSource] no dataset with key {key}");
                dataset = new EFMatCongruencyDataset { key = key };
            }
            return dataset;
        }
    }
}
