using EFMat;

namespace EFMatNumberLine
{
    /// <summary>
    /// A number-line phase summed up: trials by outcome and the answers' errors added up.
    /// </summary>
    public class EFMatNumberLineAccumulatorOutput : EFMatOutcomeAccumulatorOutput
    {
        public double totalError;
    }
}
