/*
 * Holds every setting of a VelveTor task: the data objects, the flags that pick which tasks run,
 * dataset selection, feedback and view tuning, and the timing, logging, algorithm and input
 * configs used by the task and its views.
 */
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewVelveTor
{
    public class VelveTorTaskConfig : CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource, ISquaredTaskConfig
    {
        public VelveTorDataSource dataSource;
        public VelveTorDataset dataset;
        public VelveTorStimulusSet stimulusSet;

        /// <summary>
        /// Flags that choose which tasks are built and in what mix.
        /// </summary>
        public bool taskOnly;
        public bool enableAssessment;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;
        public bool enableNewTutorial;
        public string datasetId;

        public string trialJsonFile;

        public MuriFeedbackSettings feedbackSettings;

        public string fixedTrials;
        public string fixedPracticeTrials;

        /// <summary>
        /// Passed to the response view as the alpha for enabled and disabled buttons.
        /// </summary>
        public float enabledResponseButtonOpacity;
        public float disabledResponseButtonOpacity;
        /// <summary>
        /// Passed to the stimulus view as its vertical offset.
        /// </summary>
        public double stimulusVerticalOffset;

        /// <summary>
        /// SetupLoggers casts this to PartLoggingMeta.
        /// </summary>
        public NewMuri.Core.ICoreTaskLoggingMeta LoggingMeta { get; set; }
        public TaskPattern.ITaskTimingConfig TimingConfig { get; set; }
        public int PracticeErrorsForRemedial { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }
        public Algorithm.ItemSelector.IItemSelector SelectorAlgorithm { get; set; }
        public Algorithm.AlgorithmTimeConstraints.IAlgorithimTimeConstraints TimeConstraint { get; set; }
        /// <summary>
        /// Handed to both each trial and the response view.
        /// </summary>
        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
        public SquaredCompressedConfig CompressedConfig { get; set; }
    }
}
