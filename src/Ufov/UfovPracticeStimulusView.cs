using System;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// The stimulus view of the practice and remedial rounds, which also shows the correct or
    /// incorrect sign after each trial for the feedback duration.
    /// </summary>
    public class UfovPracticeStimulusView : UfovStimulusView, ITaskTrialFeedback
    {
        public UfovPracticeFeedbackViewElements practiceFeedbackElements;

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            var feedback = properties as UfovFeedbackProperties;
            if (practiceFeedbackElements == null || feedback == null)
            {
                done(this);
                return;
            }

            practiceFeedbackElements.gameObject.SetActive(true);
            practiceFeedbackElements.correct.SetActive(feedback.isCorrect);
            practiceFeedbackElements.incorrect.SetActive(!feedback.isCorrect);
            RunAfterDelay(feedback.duration, () =>
            {
                practiceFeedbackElements.gameObject.SetActive(false);
                done(this);
            });
        }
    }
}
