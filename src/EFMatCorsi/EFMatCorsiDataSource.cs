/*
 * Configure builds the three datasets from one dataset config, practice and remedial with their
 * length lists, and DatasetWithKey only looks them up, so Configure must come first and a second
 * call replaces all three.
 */
using System.Collections.Generic;
using System.Linq;
using TaskPattern;
using UnityEngine;

namespace EFMatCorsi
{
    /// <summary>
    /// Makes the Corsi datasets: "Practice" and "Remedial" on their fixed lengths, and "Assessment"
    /// on the length algorithm.
    /// </summary>
    public class EFMatCorsiDataSource : ITaskDataSource
    {
        private readonly Dictionary<string, EFMatCorsiDataset> _datasets = new Dictionary<string, EFMatCorsiDataset>();

        public EFMatCorsiDataSourceConfig Config { get; private set; }

        public void Configure(ITaskDataSourceConfig config)
        {
            Config = config as EFMatCorsiDataSourceConfig;
            _datasets["Practice"] = new EFMatCorsiDataset(Config.corsiDatasetConfig, Lengths(Config.fixedPracticeTrials));
            _datasets["Remedial"] = new EFMatCorsiDataset(Config.corsiDatasetConfig, Lengths(Config.fixedRemedialTrials));
            _datasets["Assessment"] = new EFMatCorsiDataset(Config.corsiDatasetConfig);
        }

        public EFMatCorsiDataset DatasetWithKey(string key)
        {
            if (!_datasets.TryGetValue(key, out EFMatCorsiDataset dataset))
            {
                Debug.LogError($"[EFMatCorsiDataSource] no dataset with key {key}");
            }
            // An unknown key logs an error and returns the default value TryGetValue left, not an
            // empty dataset.
            return dataset;
        }

        private static List<int> Lengths(string lengths)
        {
            // Commas split the text and blank parts drop out: "3, 4,,5" gives 3, 4, 5 and null
            // gives an empty list; a part that is not a whole number makes int.Parse throw.
            return (lengths ?? "").Split(',').Select(l => l.Trim()).Where(l => l.Length > 0).Select(int.Parse).ToList();
        }
    }
}
