namespace EFMat
{
    /// <summary>
    /// What a mock-trial tutorial runs on: the provider of its mock trial, its scene elements and
    /// its opening info message.
    /// </summary>
    public class MockTrialActivityConfig
    {
        public MockTrialProvider mockTrialProvider;
        public MockTrialActivityViewElements viewElements;
        public MockTrialInfoViewConfig infoViewConfig;
    }
}
