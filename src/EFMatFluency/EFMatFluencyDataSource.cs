using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    /// <summary>
    /// Holds the fluency datasets of the scene by key.
    /// </summary>
    public class EFMatFluencyDataSource : ITaskDataSource
    {
        private List<EFMatFluencyDataset> _datasets = new List<EFMatFluencyDataset>();

        public void Configure(ITaskDataSourceConfig config)
        {
            _datasets = (config as EFMatFluencyDataSourceConfig)?.datasets ?? new List<EFMatFluencyDataset>();
        }

        /// <summary>
        /// The dataset with this key; null (and an error logged) when there is none.
        /// </summary>
        public EFMatFluencyDataset DatasetWithKey(string key)
        {
            EFMatFluencyDataset dataset = _datasets.Find(d => d.key == key);
            if (dataset == null)
            {
                Debug.LogError($"[EFMatFluencyDataSource] no dataset with key {key}");
            }
            return dataset;
        }
    }
}
