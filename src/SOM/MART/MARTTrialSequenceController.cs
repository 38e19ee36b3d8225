namespace SOM.MART
{
    /// <summary>
    /// A MART trial runs the same stimulus and response sequences as a SMET trial.
    /// </summary>
    public class MARTTrialSequenceController : SOM.SMET.SMETTrialSequenceController
    {
    }
}
