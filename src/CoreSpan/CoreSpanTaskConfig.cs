using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.SequenceType;
using NewMuri.Core;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// The settings of a letter–number span run: the phases (a task-only type builds one phase
    /// alone), the custom tutorial, practice and remedial sequences, the assessment's difficulty
    /// algorithm (its difficulty is the sequence length) and sequence type, the practice errors
    /// that send the participant to remedial, the stimulus set, and the timing. The builders put
    /// each phase's data source and dataset on their copy.
    /// </summary>
    public class CoreSpanTaskConfig : ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public enum TaskOnlyType
        {
            False,
            Practice,
            Remedial,
            Assessment
        }

        public TaskOnlyType taskOnlyType;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;
        public string customTutorialTrials;
        public string customPracticeTrials;
        public string customRemedialTrials;
        public int practiceErrorsForRemedial;
        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public ISequencesType sequenceType;
        public string stimulusSetKey;

        public CoreSpanDataSource dataSource;
        public CoreSpanDataset dataset;

        public ITaskTimingConfig TimingConfig { get; set; }
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
    }
}
