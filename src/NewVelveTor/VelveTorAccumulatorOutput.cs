using EFMat;

namespace NewVelveTor
{
    /// <summary>
    /// A phase's summary counts: totalTrials is the sum of the other three.
    /// </summary>
    public class VelveTorAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
    }
}
