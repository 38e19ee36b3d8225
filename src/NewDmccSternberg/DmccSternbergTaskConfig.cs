using NewMuri.Core;
using TaskPattern;

namespace NewDmccSternberg
{
    /// <summary>
    /// Settings of one Sternberg stage. The tasks provider gives each phase builder a shallow copy,
    /// on which the builder sets dataSource, dataset and stimulusSet.
    /// </summary>
    public class DmccSternbergTaskConfig : CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public DmccSternbergDataSource dataSource;
        public DmccSternbergDataset dataset;
        public DmccSternbergStimulusSet stimulusSet;

        /// <summary>
        /// When set, only the task-only phase is built and the other flags are ignored.
        /// </summary>
        public bool taskOnly;
        public bool enableTutorial;
        public bool enablePractice;
        /// <summary>
        /// The remedial phase runs only after a failed practice.
        /// </summary>
        public bool enableRemedial;
        public bool enableAssessment;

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

        public float enabledResponseButtonOpacity = 1f;
        public float disabledResponseButtonOpacity = 0.25f;

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        /// <summary>
        /// Expected to hold a DmccSternbergTimingConfig.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }
        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
    }
}
