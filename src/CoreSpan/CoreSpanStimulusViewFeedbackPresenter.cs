/*
 * Each call builds a new practice feedback view over the stimulus elements' feedback marks and
 * hands it the done callback. It then calls NoFeedback and then ShowFeedback on that same view
 * with the result's correctness, letters, numbers and timeout flags.
 */
using System;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// Shows practice feedback on a stimulus view's feedback marks.
    /// </summary>
    public class CoreSpanStimulusViewFeedbackPresenter
    {
        public void PresentTrialFeedback(GeneralTaskView view, CoreSpanStimulusViewElements elements, CoreSpanFeedbackProperties properties, Action done)
        {
            var feedbackView = new CoreSpanPracticeFeedbackView(elements.feedbackElements, done);
            feedbackView.NoFeedback();
            feedbackView.ShowFeedback(properties.isCorrect, properties.isLettersCorrect, properties.isNumbersCorrect, properties.isTimeout);
        }
    }
}
