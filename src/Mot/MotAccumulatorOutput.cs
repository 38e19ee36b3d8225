using EFMat;

namespace Mot
{
    /// <summary>
    /// A MOT phase summed up: trials by outcome and the most targets a trial had.
    /// </summary>
    public class MotAccumulatorOutput : EFMatOutcomeAccumulatorOutput
    {
        public int maxTargets;
    }
}
