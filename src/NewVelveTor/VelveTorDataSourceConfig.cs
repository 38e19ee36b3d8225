using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using NewMuri;
using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// What the data source reads from the task config. Both trial lists are comma-separated
    /// zero-based item indexes; an empty list means every item in file order.
    /// </summary>
    public class VelveTorDataSourceConfig : ITaskDataSourceConfig
    {
        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public VelveTorTimingConfig timingConfig;
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string datasetId;
        public string trialJsonFile;
    }
}
