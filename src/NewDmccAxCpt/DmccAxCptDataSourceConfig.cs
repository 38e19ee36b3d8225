/*
 * Settings that CreateDataSource fills and DmccAxCptDataSource.Configure reads: where the trial
 * JSON comes from, the timing copied onto items, and comma-separated index strings that choose
 * fixed trials for each dataset.
 */
using Downloadable;
using TaskPattern;
using NewMuri;


namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt data source config class.
    /// </summary>
    public class DmccAxCptDataSourceConfig : ITaskDataSourceConfig
    {
        public string datasetId;
        public DownloadableJsonFile trialJsonFile;
        public DatasetSourceAssetSet datasetSourceAssetSet;

        public DmccAxCptTimingConfig timingConfig;
        
        /// <summary>
        /// An empty string means the dataset takes all loaded items.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPractice2Trials;
        public string fixedTutTrials;
    }
}
