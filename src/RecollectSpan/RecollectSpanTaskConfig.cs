using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.SequenceType;
using CoreSessionTimer;
using EFMat;
using LightJson;
using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// Everything the Recollect span task runs with: which phases run, the stimulus set, the timing,
    /// the difficulty algorithm with its saved state and starting level, the sequences, remedial and
    /// backspace rules, distractors, the complex (dual) task and the session timer.
    /// </summary>
    public class RecollectSpanTaskConfig : ITaskConfig
    {
        /// <summary>
        /// The one phase a stage runs alone, or None for every enabled phase.
        /// </summary>
        public enum TaskOnlyType
        {
            None,
            Practice,
            PracticeAndRemedial,
            Assessment
        }

        public TaskOnlyType taskOnlyType;
        public bool tutorialMode;
        public bool enablePractice;
        public bool enableRemedial;
        public EFMatLoggingMeta LoggingMeta;
        public string stimulusSetKey;
        public RecollectSpanTimingConfig TimingConfig;
        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public JsonValue serializedAlgorithmState;
        public int startingDifficulty;
        public ISequencesType sequencesType;
        public bool usingRemedial;
        public int practiceErrorsForRemedial;
        public int backSpaceLimit;
        public string customPracticeTrials;
        public string customRemedialTrials;
        public string customTutorialTrials;
        public bool useDistractors;
        public int minDistractors;
        public int maxDistractorsBase;
        public double maxDistractorsRatio;
        public bool useComplex;
        public bool useComplexTapping;
        public ISessionTimedTaskProperties SessionTimedTaskProperties;
        public bool ShowSessionDebugInfo;
    }
}
