using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using Downloadable;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Settings of one Stroop stage. The tasks provider gives each phase builder a shallow copy, on
    /// which the builder sets dataSource, dataset and stimulusSet.
    /// </summary>
    public class DmccStroopTaskConfig : CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public DmccStroopDataSource dataSource;
        public DmccStroopDataset dataset;
        public DmccStroopStimulusSet stimulusSet;

        /// <summary>
        /// When set, only the task-only phase is built and the other flags are ignored.
        /// </summary>
        public bool taskOnly;
        public bool enableTutorial;
        public bool enablePractice;

        /// <summary>
        /// Key of the trial file in the scene's dataset asset set, and the key the assessment phase
        /// asks the data source for.
        /// </summary>
        public string datasetId;
        /// <summary>
        /// When its download path names a file, the trial JSON is read from it instead of the
        /// dataset asset.
        /// </summary>
        public DownloadableJsonFile trialJsonFile;

        /// <summary>
        /// Comma-separated zero-based trial indices; empty runs every trial in file order. Practice
        /// and remedial share fixedPracticeTrials.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;

        /// <summary>
        /// Order, time and count limits of the default dataset's trials; null selector draws them in
        /// order.
        /// </summary>
        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        /// <summary>
        /// Expected to hold a DmccStroopTimingConfig.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }
        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
    }
}
