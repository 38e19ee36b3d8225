using EFMat;
using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// The settings of a number-line run, as its panel builds them from the stage: phases, the
    /// number set, the submit button, timing and the remedial threshold.
    /// </summary>
    public class EFMatNumberLineTaskConfig : ITaskConfig
    {
        public enum TaskOnlyType
        {
            None = 0,
            Practice,
            PracticeAndRemedial,
            Assessment
        }

        public TaskOnlyType taskOnlyType;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;
        public EFMatLoggingMeta LoggingMeta { get; set; }
        public EFMatNumberLineDatasetItem.NumberSetLabel numberSetLabel;
        public bool useSubmit;
        public EFMatNumberlineTimingConfig TimingConfig;
        public bool usingRemedial;
        public int practiceErrorsForRemedial;
    }
}
