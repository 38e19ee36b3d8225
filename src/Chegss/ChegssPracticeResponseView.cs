using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// The practice answer buttons, which show whether each answer was right for the feedback time.
    /// </summary>
    public class ChegssPracticeResponseView : ChegssResponseView
    {
        protected override (bool isCorrect, bool timedOut, float seconds)? Feedback(ITaskTrialFeedbackProperties properties)
        {
            var feedback = (ChegssFeedbackProperties)properties;
            return (feedback.isCorrect, feedback.isTimeout, feedback.timingConfig.feedbackDuration);
        }
    }
}
