using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.RandomDeviationAlgorithm;
using EFMat;
using TaskCore;
using TaskPattern;

namespace Mot
{
    /// <summary>
    /// The settings of a MOT run, as its panel builds them from the stage: phases, dots, cueing and
    /// tracking times, timing, dot motion and its random deviation, sizing, the difficulty algorithm
    /// and the targets per block.
    /// </summary>
    public class MotTaskConfig : ITaskConfig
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
        public bool enableRemedial;
        public int numberOfDots;
        public double cueingTime;
        public double trackingTime;
        public string stimulusSetKey;
        public MotTimingConfig TimingConfig;
        public IRandomDeviationAlgorithm RandomDeviationAlgorithm;
        public float dotVelocity;
        public MotSizingConfig sizingConfig;
        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public IDifficultyAlgorithmAdditionalTermination difficultyAlgorithmAdditionalTermination;
        public int targetsPerBlock;
        public int nonTargetsPerBlock;
        public bool circleFitsScreenSize;
        public double circleResizePadding;
    }
}
