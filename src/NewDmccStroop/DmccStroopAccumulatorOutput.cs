using EFMat;

namespace NewDmccStroop
{
    /// <summary>
    /// Summary counts written by the summary logger; totalTrials is the sum of the other three.
    /// </summary>
    public class DmccStroopAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        public int totalTrials;
    }
}
