using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// The message a mock-trial tutorial's info view opens with.
    /// </summary>
    public class MockTrialInfoViewConfig : ITaskViewConfig
    {
        public string message;
    }
}
