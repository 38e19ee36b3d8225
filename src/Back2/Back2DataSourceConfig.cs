/*
 * Holds what Back2DataSource needs: where to fetch the trial JSON, the timing copied onto trials,
 * and the fixed-trial index strings.
 */
using UnityEngine;
using TaskPattern;
using NewBack2;
using NewMuri;
namespace Back2
{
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
