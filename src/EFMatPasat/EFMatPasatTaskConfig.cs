using EFMat;
using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// The settings of a PASAT run, as its panel builds them from the stage: phases, timing, block
    /// sizes, the remedial threshold and the keyboard keys.
    /// </summary>
    public class EFMatPasatTaskConfig : ITaskConfig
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
        public EFMatPasatTimingConfig TimingConfig;
        public bool usingRemedial;
        public int practiceErrorsForRemedial;
        public int numTrialsPerPracticeBlock;
        public int numTrialsPerBlock;
        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig;
    }
}
