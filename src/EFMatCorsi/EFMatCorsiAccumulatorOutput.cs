using EFMat;

namespace EFMatCorsi
{
    /// <summary>
    /// A Corsi phase summed up: trials by outcome, the longest sequence tapped right (the span, 0
    /// for none) and the correct positions over all trials.
    /// </summary>
    public class EFMatCorsiAccumulatorOutput : EFMatOutcomeAccumulatorOutput
    {
        public int span;
        public int totalCorrectPositions;
    }
}
