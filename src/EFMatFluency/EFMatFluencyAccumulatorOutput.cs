using EFMat;

namespace EFMatFluency
{
    /// <summary>
    /// A fluency phase summed up: trials, right, wrong and unanswered, accuracy, the mean reaction
    /// time of right answers (ms, -1 for none), and the right answers per operation symbol.
    /// </summary>
    public class EFMatFluencyAccumulatorOutput : EFMatOutcomeAccumulatorOutput
    {
        public double accuracy;
        public double meanCorrectReactionTime = -1;
        public System.Collections.Generic.Dictionary<string, int> correctByOperation = new System.Collections.Generic.Dictionary<string, int>();
    }
}
