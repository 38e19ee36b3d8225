using Downloadable;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Settings of one AX-CPT stage. The tasks provider gives each phase builder a shallow copy, on
    /// which the builder sets dataSource, dataset and stimulusSet.
    /// </summary>
    public class DmccAxCptTaskConfig : CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        /// <summary>
        /// Key of the trial file in the scene's dataset asset set, read when trialJsonFile has no
        /// local file.
        /// </summary>
        public string datasetId;
        public DownloadableJsonFile trialJsonFile;

        public DmccAxCptDataSource dataSource;
        public DmccAxCptDataset dataset;
        public DmccAxCptStimulusSet stimulusSet;

        /// <summary>
        /// enableNewTutorial builds the scripted tutorial alone; otherwise taskOnly builds the task
        /// alone; otherwise the enabled phases run in the order tutorial, practice, tutorial 2,
        /// practice 2, assessment.
        /// </summary>
        public bool enableNewTutorial;
        public bool taskOnly;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableTutorial2;
        public bool enablePractice2;
        public bool enableAssessment;

        /// <summary>
        /// Comma-separated zero-based trial indices; empty runs every trial in file order. Practice
        /// and remedial share fixedPracticeTrials, practice 2 and remedial 2 fixedPracticeTrials2.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;
        public string fixedPracticeTrials2;

        public float enabledResponseButtonOpacity = 1f;
        public float disabledResponseButtonOpacity = 0.25f;

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        /// <summary>
        /// Expected to hold a DmccAxCptTimingConfig.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }
        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
    }
}
