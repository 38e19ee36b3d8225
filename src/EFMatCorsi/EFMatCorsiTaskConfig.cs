using EFMat;
using Stimuli;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// The settings of a Corsi run, built by the mode panel from the stage: the phases (or one
    /// task-only choice; Exclude runs the enabled phases), the fixed practice and remedial lengths,
    /// simple or complex span, timing, stimulus flips, the sequence-length algorithm and the
    /// sequences, and the remedial threshold.
    /// </summary>
    public class EFMatCorsiTaskConfig : ITaskConfig, ITaskTimingConfigSource, IEFMatHasLoggingMeta
    {
        public enum TaskOnlyType
        {
            None = 0,
            Exclude,
            Practice,
            PracticeAndRemedial,
            Assessment
        }

        public EFMatLoggingMeta LoggingMeta { get; set; }
        public TaskOnlyType taskOnlyType;

        public bool enableNewTutorial;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;

        /// <summary>
        /// Comma-separated sequence lengths of the practice and remedial trials, e.g. "2, 2, 3".
        /// </summary>
        public string fixedPracticeTrials;
        public string fixedRemedialTrials;

        public bool isComplex;
        public bool canSelectDuplicate;
        public EFMatCorsiDatasetItem.StimType stimType;
        public bool usingDragMode;
        public bool showComplexPercentage;
        public ITaskTimingConfig TimingConfig { get; set; }
        public bool flipStimHorizontal;
        public bool flipStimVertical;

        public float betweenCueTime;
        public float cueTime;
        public float slideUpDuration;
        public float slideDownDuration;
        public int numTrials;

        public ICorsiBlocksAlgorithm difficultyAlgorithm;
        public ICorsiBlocksSequence sequencesType;

        public bool usingRemedial;
        public int practiceErrorsForRemedial;
    }
}
