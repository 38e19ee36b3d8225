/*
 * Settings for building Back2 datasets: where the trial JSON lives, the timing values, and
 * comma-separated index lists that choose the fixed and practice trials.
 */
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2DataSourceConfig : ITaskDataSourceConfig
    {
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public Back2TimingConfig timingConfig;
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string datasetId;
        public string trialJsonFile;
    }
}
