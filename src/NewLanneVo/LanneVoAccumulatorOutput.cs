using EFMat;

namespace NewLanneVo
{
    /// <summary>
    /// Counts of one block by outcome: a timed-out trial counts once, as no response, the others
    /// as correct or incorrect.
    /// </summary>
    public class LanneVoAccumulatorOutput : EFMatOutcomeAccumulatorOutput
    {
    }
}
