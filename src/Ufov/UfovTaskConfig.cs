using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using EFMat;
using TaskCore;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// The settings of a UFOV run, built by the mode panel from the stage: which rounds run, the
    /// stimulus set, timing, the fixation, mask and presentation durations (milliseconds, from value
    /// sources), sizing, button opacities and the difficulty algorithm of the assessment. Each
    /// round's builder sets the data source and its dataset on its copy.
    /// </summary>
    public class UfovTaskConfig : ITaskConfig, ITaskTimingConfigSource, IEFMatHasLoggingMeta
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

        public bool enablePractice;
        public bool enableStarPractice;
        public bool enableFacePractice;
        public bool enableRemedial;

        public string stimulusSetKey;

        public ITaskTimingConfig TimingConfig { get; set; }

        public IValueSource fixationDuration;
        public IValueSource maskDuration;
        public IValueSource presentationDuration;

        public UfovSizingConfig sizingConfig;

        public double enabledButtonOpacity;
        public double disabledButtonOpacity;

        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public IDifficultyAlgorithmAdditionalTermination difficultyAlgorithmAdditionalTermination;

        public UfovDataSource dataSource;
        public UfovDataset dataset;
    }
}
