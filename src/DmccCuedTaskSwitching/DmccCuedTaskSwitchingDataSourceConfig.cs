/*
 * Settings read by DmccCuedTaskSwitchingDataSource: where to load the trial JSON, the timing
 * stamped onto every trial, and index strings choosing trials per dataset.
 */
using NewMuri;
using TaskPattern;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingDataSourceConfig : ITaskDataSourceConfig
    {
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public DmccCuedTaskSwitchingTimingConfig timingConfig;
        /// <summary>
        /// Comma-separated indexes into the loaded items; null or empty makes the dataset take
        /// every item.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPracticeTrials2;
        public string fixedPracticeTrials3;

        public string datasetId;
        public string trialJsonFile;
    }
}
