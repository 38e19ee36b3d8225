/*
 * Holds what the task needs per instance: the data source and its chosen dataset, the stimulus
 * set, an optional fixed trial list and timing. The assessment builder fills dataset and
 * stimulusSet, and the tasks provider reads fixedTrials and TimingConfig.
 */
namespace MuriHub
{
    using NewMuri.Core;
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubTaskConfig</c> provides configuration to <c>MuriHubTask</c> to format the task instance appropriately.
    /// </summary>
    public class MuriHubTaskConfig : CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public MuriHubDataSource dataSource;

        public MuriHubDataset dataset;
        public MuriHubStimulusSet stimulusSet;
        public string fixedTrials;

        #region ICoreTaskLoggingMetaSource

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }

        #endregion ICoreTaskLoggingMetaSource

        #region ITaskTimingConfigSource

        /// <summary>
        /// MuriHubTask and MuriHubTasksProvider cast this to MuriHubTimingConfig.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }

         

        #endregion ITaskTimingConfigSource
    }
}
