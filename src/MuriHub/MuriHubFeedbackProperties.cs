namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubFeedbackProperties</c> is a subclass of <c>ITaskTrialFeedbackProperties</c>
    /// responsible for properties used when presenting feedback to the subject.
    /// </summary>
    public class MuriHubFeedbackProperties : ITaskTrialFeedbackProperties
    {
        /// <summary>
        /// Scored result of the trial; set from MuriHubTaskTrialResult.
        /// </summary>
        public bool isCorrect;
        public bool isTimeout;
        public MuriHubTimingConfig timingConfig;
    }
}
