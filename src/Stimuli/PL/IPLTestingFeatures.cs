namespace Stimuli.PL
{
    /// <summary>
    /// Testing options of a PL assessment.
    /// </summary>
    public interface IPLTestingFeatures
    {
        bool GetHideIncomingTransition();
    }
}
