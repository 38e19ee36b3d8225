using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// The practice answer buttons, which show whether each answer was right for the feedback time.
    /// </summary>
    public class MatchToSamplePracticeResponseView : MatchToSampleResponseView
    {
        protected override (bool isCorrect, bool timedOut, float seconds)? Feedback(ITaskTrialFeedbackProperties properties)
        {
            var feedback = (MatchToSampleFeedbackProperties)properties;
            return (feedback.isCorrect, feedback.isTimeout, feedback.timingConfig.feedbackDuration);
        }
    }
}
