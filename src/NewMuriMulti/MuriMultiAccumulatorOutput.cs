using EFMat;

namespace NewMuriMulti
{
    /// <summary>
    /// A phase's counts; totalTrials is the sum of the other three.
    /// </summary>
    public class MuriMultiAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
    }
}
