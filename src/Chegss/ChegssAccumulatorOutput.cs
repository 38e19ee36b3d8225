using EFMat;

namespace Chegss
{
    public class ChegssAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        /// <summary>
        /// The highest difficulty reached, 0 without the difficulty algorithm.
        /// </summary>
        public int maxDifficulty;
    }
}
