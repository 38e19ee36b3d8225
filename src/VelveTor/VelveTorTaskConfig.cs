/*
 * Settings for one VelveTor run. It holds the logging meta, timing and keyboard configs, the
 * selector algorithm and trial-count limits, phase flags and the trial JSON choice. dataSource,
 * dataset and stimulusSet are per-build slots. VelveTorTask reads dataset.Evaluator, TimingConfig
 * and KeyboardConfig from here.
 */
using NewMuri;
using NewMuri.Core;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using TaskPattern;
using NewVelveTor;
using JALVOTIA.Core;

namespace VelveTor
{
    public class VelveTorTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource, ISquaredTaskConfig
    {
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }
        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }
        /// <summary>
        /// Phase flags; taskOnly is meant to take precedence over the other three.
        /// </summary>
        public bool taskOnly;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;
        public string datasetId;
        public string trialJsonFile;
        /// <summary>
        /// Comma-separated trial indices; empty means use every loaded trial.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;
        public NewGeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
        public VelveTorDataSource dataSource;
        public VelveTorDataset dataset;
        public VelveTorStimulusSet stimulusSet;
        public SquaredCompressedConfig CompressedConfig { get; set; }
    }
}
