using EFMat;

namespace EFMatCorsi
{
    /// <summary>
    /// A Corsi phase summed up: trials by outcome, the longest sequence tapped right (the span, 0
    /// for none) and the correct positions over all trials.
    /// </summary>
    public class EFMatCorsiAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        public int span;
        public int totalCorrectPositions;
    }
}
