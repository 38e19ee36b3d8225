using EFMat;

namespace EFMatNumberLine
{
    /// <summary>
    /// A number-line phase summed up: trials by outcome and the answers' errors added up.
    /// </summary>
    public class EFMatNumberLineAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        public double totalError;
    }
}
