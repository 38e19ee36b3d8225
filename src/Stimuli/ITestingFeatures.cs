namespace Stimuli
{
    /// <summary>
    /// The testing options of an assessment, such as whether its screen slides in.
    /// </summary>
    public interface ITestingFeatures
    {
        bool GetHideIncomingTransition();
    }
}
