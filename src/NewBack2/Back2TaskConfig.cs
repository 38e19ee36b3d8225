using NewMuri.Core;
using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// Settings of one Back2 stage. The tasks provider gives each phase builder a shallow copy, on
    /// which the builder sets dataSource, dataset and stimulusSet.
    /// </summary>
    public class Back2TaskConfig : CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public Back2DataSource dataSource;
        public Back2Dataset dataset;
        public Back2StimulusSet stimulusSet;

        /// <summary>
        /// When set, only the task-only phase is built and the other flags are ignored.
        /// </summary>
        public bool taskOnly;
        public bool enableTutorial;
        public bool enablePractice;

        /// <summary>
        /// Key of the trial file in the scene's dataset asset set.
        /// </summary>
        public string datasetId;
        /// <summary>
        /// Path of a trial file to read instead of the dataset asset; empty for none.
        /// </summary>
        public string trialJsonFile;

        /// <summary>
        /// Comma-separated zero-based trial indices; empty runs every trial in file order. Practice
        /// and remedial share fixedPracticeTrials.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        /// <summary>
        /// Expected to hold a Back2TimingConfig.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }
    }
}
