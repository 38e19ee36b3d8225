using UnityEngine;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using TaskPattern;
using NewMuri;


namespace DalbeVia
{
    public class DalbeViaDataSourceConfig : ITaskDataSourceConfig
    {
        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }

        public DatasetSourceAssetSet datasetSourceAssetSet;
        public DalbeViaTimingConfig timingConfig;

        /// <summary>
        /// For example "0,3,3" runs item 0 and then item 3 twice.
        /// </summary>
        public string fixedTrials; // comma-separated trial indices in JSON order
        public string fixedPracticeTrials; // comma-separated trial indices in JSON order
        public string datasetId; // infix to select from multiple datasets in single dataset file
        public string trialJsonFile;
    }
}
