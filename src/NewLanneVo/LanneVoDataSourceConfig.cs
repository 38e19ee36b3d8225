/*
 * Values the tasks provider copies from the task config. The selector, time and trial-count
 * settings reach only the default dataset. fixedTrials and fixedPracticeTrials are comma-separated
 * trial indices. datasetId and trialJsonFile choose the JSON text.
 */
using TaskPattern;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using NewMuri;

namespace NewLanneVo
{
    public class LanneVoDataSourceConfig : ITaskDataSourceConfig
    {
        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public LanneVoTimingConfig timingConfig;
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string datasetId;
        public string trialJsonFile;
    }
}
