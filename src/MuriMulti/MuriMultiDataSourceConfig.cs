/*
 * Carries the settings the tasks provider copies from its task config into the data source: the
 * dataset key, the JSON source, the timing, and the fixed-trial index strings.
 */
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using NewMuriMulti;

namespace MuriMulti
{
     public class MuriMultiDataSourceConfig : ITaskDataSourceConfig
    {
        public string datasetId;
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public MuriMultiTimingConfig timingConfig; 
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPractice2Trials;
        public string trialJsonFile;
    }
}
