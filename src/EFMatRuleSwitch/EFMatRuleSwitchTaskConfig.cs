using EFMat;
using EFMatCongruency;
using SequenceGeneratorAlgorithm;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The settings of a rule-switch run, built by the mode panel from the stage: the phases of the
    /// colour (letter), shape (number) and mixed (letter/number) blocks, the mock-trial tutorial,
    /// timing, assessment sizes, remedial thresholds, the sequence settings and the screen layout.
    /// The rounds' datasets come from the task data archive (dataAccessor of the controller).
    /// </summary>
    public class EFMatRuleSwitchTaskConfig : EFMatCongruencyTaskConfig, IEFMatHasLoggingMeta, ITaskTimingConfigSource
    {
        public enum TaskOnlyType
        {
            None = 0,
            Practice,
            PracticeAndRemedial,
            Assessment
        }

        public EFMatLoggingMeta LoggingMeta { get; set; }
        public TaskOnlyType taskOnlyType;
        public bool enableNewTutorial;

        public bool enableColorTutorial;
        public bool enableColorPractice;
        public bool enableColorRemedial;
        public bool enableColorAssessment;

        public bool enableShapeTutorial;
        public bool enableShapePractice;
        public bool enableShapeRemedial;
        public bool enableShapeAssessment;

        public bool enableMixedTutorial;
        public bool enableMixedPractice;
        public bool enableMixedRemedial;

        public EFMatCongruencyDatasetItem.StimType stimType;
        public ITaskTimingConfig TimingConfig { get; set; }

        public int colorAssessmentSets;
        public int shapeAssessmentSets;
        public int letterNumberAssessmentSets;
        public double stimSeparation;

        public bool usingRemedial;
        public int singlePracticeErrorsForRemedial;
        public int mixedPracticeErrorsForRemedial;
        public ISequenceGeneratorAlgorithm sequenceGenerator;

        public float panelScale;
        public float offsetAX;
        public float offsetAY;
        public float offsetBX;
        public float offsetBY;

        public EFMatCongruencyDataSource dataSource;
    }
}
