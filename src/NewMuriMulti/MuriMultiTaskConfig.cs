using Downloadable;
using NewMuri.Core;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Settings of one multi task stage. The tasks provider gives each phase builder a shallow copy,
    /// on which the builder sets dataSource, dataset and stimulusSet.
    /// </summary>
    public class MuriMultiTaskConfig : CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public MuriMultiDataSource dataSource;
        public MuriMultiDataset dataset;
        public MuriMultiStimulusSet stimulusSet;

        /// <summary>
        /// Task-only runs practice and remedial (or the fixed trials) instead of the assessment.
        /// </summary>
        public bool taskOnly;
        public bool enableAssessment;

        /// <summary>
        /// The six tutorial selections, in the provider's order: colour, shape, edge, direction,
        /// mix, and all of them.
        /// </summary>
        public bool enableTutorial;
        public bool enableTutorial2;
        public bool enablePractice;
        public bool enablePractice2;
        public bool enableRemedial;
        public bool enableRemedial2;

        /// <summary>
        /// Key of the trial file in the scene's dataset asset set, read when trialJsonFile has no
        /// local file.
        /// </summary>
        public string datasetId;
        public DownloadableJsonFile trialJsonFile;

        /// <summary>
        /// Comma-separated zero-based trial indices; empty takes every trial in file order.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPracticeTrials2;

        /// <summary>
        /// A practice with at least this many wrong or missed answers is failed, and the remedial
        /// phase after it runs.
        /// </summary>
        public int practiceErrorsForRemedial = 1;

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        /// <summary>
        /// Expected to hold a MuriMultiTimingConfig.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }
    }
}
