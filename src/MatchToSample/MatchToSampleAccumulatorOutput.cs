using EFMat;

namespace MatchToSample
{
    public class MatchToSampleAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        /// <summary>
        /// The highest level a trial ran at.
        /// </summary>
        public int maxLevel;
    }
}
