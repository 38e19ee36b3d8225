using EFMat;

namespace EFMatPasat
{
    /// <summary>
    /// A PASAT phase summed up: trials by outcome.
    /// </summary>
    public class EFMatPasatAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
    }
}
