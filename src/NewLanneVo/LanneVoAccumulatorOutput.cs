using EFMat;

namespace NewLanneVo
{
    /// <summary>
    /// Counts of one block. Every trial is either correct or incorrect (correct + incorrect =
    /// total); noResponse counts the timed-out trials among them, which are correct only where the
    /// item wants no response.
    /// </summary>
    public class LanneVoAccumulatorOutput : EFMatOutcomeAccumulatorOutput
    {
    }
}
