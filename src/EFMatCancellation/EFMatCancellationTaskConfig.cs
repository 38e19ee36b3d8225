using CoreSessionTimer;
using EFMat;
using SequenceGeneratorAlgorithm;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// The settings of a cancellation run, built by its bootstrapper from the stage: tutorial and
    /// task-only choices, which dog (A), cat (B) and mixed rounds run, the stimulus set, audio,
    /// display and scoring options, block sizes and timing, the sequence generator and the session
    /// timing; notifyStats hands the assessments' totals back to the stage.
    /// </summary>
    public class EFMatCancellationTaskConfig : ITaskConfig
    {
        public enum TutorialType
        {
            None = 0,
            Tutorial,
            MockTrial
        }

        public enum TaskOnlyType
        {
            None = 0,
            DogPractice,
            DogPracticeAndRemedial,
            DogAssessment,
            CatPractice,
            CatPracticeAndRemedial,
            CatAssessment,
            DogsAndCatsPractice,
            DogsAndCatsPracticeAndRemedial,
            DogsAndCatsAssessment,
            LetterPractice,
            LetterPracticeAndRemedial,
            LetterAssessment
        }

        public enum StimSetType
        {
            DogsAndCats = 0,
            Letters = 3
        }

        public TaskOnlyType taskOnlyType;
        public TutorialType tutorialType;
        public bool enableFeedbackAudio;
        public float masterVolume;
        public bool enableFirstPracticeTrial;
        public bool enableDogPractice;
        public bool enableDogRemedial;
        public bool enableDogAssessment;
        public bool enableCatPractice;
        public bool enableCatRemedial;
        public bool enableCatAssessment;
        public bool enableMixedPractice;
        public bool enableMixedRemedial;
        public bool enableMixedAssessment;
        public EFMatLoggingMeta loggingMeta;

        public StimSetType stimSetType;
        public bool EnableInstructions;
        public bool EnableCircularOutline;
        public bool EnableCircularOutlineForMockTrial;
        public bool ShowScore;
        public bool UsingRandomTargets;
        public bool UsingRandomDistribution;
        public ISequenceGeneratorAlgorithm Algorithm;

        public int PracticeBlockAmount;
        public int SingleBlockAmount;
        public int MixedBlockAmount;
        public int practiceErrorsForRemedial;

        public EFMatCancellationTimingConfig TimingConfig;

        public bool showFeedback;
        public int NumberOfSetsPerBlock;
        public ISessionTimedTaskProperties SessionTimedTaskProperties;
        public bool ShowSessionDebugInfo;
        public System.Action<int, int, int, int, float, double, double, double> notifyStats;
    }
}
