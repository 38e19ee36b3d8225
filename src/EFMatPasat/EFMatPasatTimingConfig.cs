using EFMatFluency;

namespace EFMatPasat
{
    /// <summary>
    /// PASAT timing in seconds: the preparation, the cue, the answer time and the practice
    /// highlight, as the fluency keypad's trial sequence takes them.
    /// </summary>
    public class EFMatPasatTimingConfig : EFMatFluencyTimingConfig
    {
    }
}
