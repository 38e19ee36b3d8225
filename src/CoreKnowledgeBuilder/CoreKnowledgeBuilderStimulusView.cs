/*
 * Drives the shared quiz screen for one question. Presenting turns on the test screen, hides every
 * mark and the continue button, and fills in the question's texts and picture; dismissing hides
 * the marks and the screen again. Feedback lights exactly one mark, fills the result, info and
 * progress texts, and returns control through the done callback only when continue is tapped. That
 * tap handler removes itself, so a second tap cannot call done twice.
 */
using System;
using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// Shows the question on the quiz screen: the test string, topic, question and picture.
    /// PresentTrialFeedback (used by the views that give feedback) shows the right, wrong or timed
    /// out mark with its text, the fact and the progress, until the continue button is tapped.
    /// </summary>
    public class CoreKnowledgeBuilderStimulusView : GeneralTaskView
    {
        /// <summary>
        /// Cast with as, so elements of another type give null, and the first member access in
        /// DoPresent then throws.
        /// </summary>
        protected ICoreKnowledgeBuilderViewElements _elements => Elements as ICoreKnowledgeBuilderViewElements;
        private CoreKnowledgeBuilderStimulusViewConfig _config => Config as CoreKnowledgeBuilderStimulusViewConfig;

        protected override bool DoPresent()
        {
            CoreKnowledgeBuilderItemConfig item = _config.itemConfig;
            _elements.testScreenContainer.gameObject.SetActive(true);
            // Clears any mark and continue button left over from the previous trial's feedback
            // before the new question shows.
            ShowMark(false, false, false);
            _elements.stimString.SetText(item.configuredTestString);
            _elements.stimTopic.SetText(item.topic);
            _elements.stimQuestion.SetText(item.question);
            _elements.stimImg.SetImage(item.image);
            return false;
        }

        protected override bool DoDismiss()
        {
            ShowMark(false, false, false);
            _elements.testScreenContainer.gameObject.SetActive(false);
            return false;
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            var feedback = (CoreKnowledgeBuilderFeedbackProperties)properties;
            // A timeout lights only the timed-out mark, whatever isCorrect says. Otherwise exactly
            // one of correct or incorrect lights; for example, isCorrect true with no timeout
            // lights only the correct mark.
            ShowMark(feedback.isCorrect && !feedback.isTimeout, !feedback.isCorrect && !feedback.isTimeout, feedback.isTimeout);
            // The correct answer is added on a new line only when isCorrect is false, so a
            // timed-out trial shows it too.
            _elements.feedbackResultText.SetText(feedback.isCorrectText + (feedback.isCorrect ? "" : "\n" + feedback.correctAnswerText));
            _elements.feedbackInfoText.SetText(feedback.questionInfoText);
            // Progress is taken as a fraction and rounded to a whole percent; for example, 0.456
            // becomes 45.6 and shows as "46%".
            _elements.feedbackProgressText.SetText(string.Format("{0:0}%", feedback.progress * 100));
            // This must come after ShowMark, which always hides the button.
            _elements.feedbackButton.gameObject.SetActive(true);
            // Clears earlier handlers so that repeated feedback calls do not stack taps that would
            // invoke an older done callback.
            _elements.feedbackButton.onClick.RemoveAllListeners();
            _elements.feedbackButton.onClick.AddListener(() =>
            {
                _elements.feedbackButton.onClick.RemoveAllListeners();
                _elements.feedbackButton.gameObject.SetActive(false);
                ShowMark(false, false, false);
                // done receives this view cast with as, so it gets null unless the view implements
                // ITaskTrialFeedback.
                done?.Invoke(this as ITaskTrialFeedback);
            });
        }

        /// <summary>
        /// Besides setting the three marks, this always hides the continue button. Only
        /// PresentTrialFeedback turns the button back on.
        /// </summary>
        private void ShowMark(bool correct, bool incorrect, bool timedOut)
        {
            _elements.correctContainer.gameObject.SetActive(correct);
            _elements.incorrectContainer.gameObject.SetActive(incorrect);
            _elements.timedoutContainer.gameObject.SetActive(timedOut);
            _elements.feedbackButton.gameObject.SetActive(false);
        }
    }
}
