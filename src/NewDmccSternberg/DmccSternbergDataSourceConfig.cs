/*
 * Settings the data source reads: where the trial JSON lives, the timing copied onto each trial,
 * and the index lists that choose the fixed trials.
 */
using TaskPattern;
using NewMuri;
using NewMuri.Core;

namespace NewDmccSternberg
{
    public class DmccSternbergDataSourceConfig : ITaskDataSourceConfig
    {
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public DmccSternbergTimingConfig timingConfig;
        /// <summary>
        /// A comma-separated list of item indexes; null or empty means use every loaded item.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string datasetId;
        public string trialJsonFile;
    }
}
