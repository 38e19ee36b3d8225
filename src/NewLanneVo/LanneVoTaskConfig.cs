using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// Settings of one Simon stage. The tasks provider gives each phase builder a shallow copy, on
    /// which the builder sets dataSource, dataset and stimulusSet.
    /// </summary>
    public class LanneVoTaskConfig : CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource, ISquaredTaskConfig
    {
        public LanneVoDataSource dataSource;
        public LanneVoDataset dataset;
        public LanneVoStimulusSet stimulusSet;

        /// <summary>
        /// When set, only the task-only phase is built and the phase flags below are ignored.
        /// </summary>
        public bool taskOnly;
        public bool enableTutorial;
        public bool enablePractice;
        /// <summary>
        /// Built right after practice, and only with it; it runs only after a failed practice.
        /// </summary>
        public bool enableRemedial;
        public bool enableAssessment;
        /// <summary>
        /// Takes precedence over every other flag: only the scripted new tutorial is built.
        /// </summary>
        public bool enableNewTutorial;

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
        /// Expected to hold a LanneVoTimingConfig.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }
        public Algorithm.ItemSelector.IItemSelector SelectorAlgorithm { get; set; }
        public Algorithm.AlgorithmTimeConstraints.IAlgorithimTimeConstraints TimeConstraint { get; set; }
        /// <summary>
        /// Null answers by tap only.
        /// </summary>
        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
        public SquaredCompressedConfig CompressedConfig { get; set; }
    }
}
