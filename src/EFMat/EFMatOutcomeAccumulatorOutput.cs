namespace EFMat
{
    /// <summary>
    /// A phase's trials by outcome.
    /// </summary>
    public class EFMatOutcomeAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
    }
}
