/*
 * Carries the settings DmccAxCptDataSource needs: which JSON to load, the timing to stamp on every
 * trial, and comma-separated index lists that select fixed trials.
 */
using TaskPattern;
using NewMuri;
using NewDmccAxCpt;

namespace DmccAxCpt {
    public class DmccAxCptDataSourceConfig : ITaskDataSourceConfig
    {
        public string datasetId;
        public string trialJsonFile;
        
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public DmccAxCptTimingConfig timingConfig;
        
        /// <summary>
        /// An empty or null list means the dataset takes every parsed trial in file order.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPractice2Trials;
    }
}
