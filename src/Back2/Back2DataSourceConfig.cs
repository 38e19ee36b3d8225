using UnityEngine;
using BRARIZO_AssetManaging;
using JALVOTIA;
using TaskPattern;
namespace Back2
{
    /// <summary>
    /// Inputs for loading two-back trials from the dataset asset set.
    /// </summary>
    public class Back2DataSourceConfig: ITaskDataSourceConfig
    {
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public Back2TimingConfig timingConfig;
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string datasetId;
        public string trialJsonFile;
    }
}
