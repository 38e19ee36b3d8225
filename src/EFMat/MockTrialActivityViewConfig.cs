namespace EFMat
{
    /// <summary>
    /// How a mock-trial tutorial goes on: whether it ends by itself once its sequences have played
    /// or waits for the mock trial's continue button, and its info message.
    /// </summary>
    public class MockTrialActivityViewConfig : TaskPattern.ITaskViewConfig
    {
        public bool autoContinueAfterSequences;
        public bool waitForUserToContinue;
        public MockTrialInfoViewConfig infoViewConfig;
    }
}
