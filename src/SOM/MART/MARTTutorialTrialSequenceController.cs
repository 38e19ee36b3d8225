namespace SOM.MART
{
    /// <summary>
    /// The MART tutorial offers the same named sequences as SMET's.
    /// </summary>
    public class MARTTutorialTrialSequenceController : SOM.SMET.SMETTutorialTrialSequenceController
    {
        public MARTTutorialTrialSequenceController(System.Guid contextId) : base(contextId)
        {
        }
    }
}
