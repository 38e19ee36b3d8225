namespace MuriHub
{
    using NewMuri;
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubDataSourceConfig</c> is a subclass of <c>ITaskDataSourceConfig</c> used to configure
    /// a <c>MuriHubDataSource</c>.
    /// </summary>
    public class MuriHubDataSourceConfig : ITaskDataSourceConfig
    {
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public MuriHubTimingConfig timingConfig;
        /// <summary>
        /// Comma-separated zero-based trial indices; empty or null means all trials.
        /// </summary>
        public string fixedTrials;
    }
}
