/*
 * Presenting shows the container with blank feedback text. After each trial, PresentTrialFeedback
 * either hands control straight back through done, or shows a word, waits on the one shared
 * feedback timer, clears the word and then calls done. Dismissing cancels that timer before
 * clearing the text and hiding the container.
 */
using System;
using CoreTP;
using Cysharp.Threading.Tasks;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Shows or hides the task container. With trial feedback enabled it shows "Correct",
    /// "Incorrect" or "No response" for the feedback duration after each trial; otherwise feedback
    /// ends at once.
    /// </summary>
    public class MuriMultiTaskView : GeneralTaskView, ITaskTrialFeedback
    {
        /// <summary>
        /// One timer serves every feedback wait, so DoDismiss can cancel whichever wait is running.
        /// </summary>
        private readonly CoreTimer _feedbackTimer = new CoreTimer();

        private MuriMultiTaskViewElements _elements => Elements as MuriMultiTaskViewElements;
        private MuriMultiTaskViewConfig _config => Config as MuriMultiTaskViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowFeedback("");
            return false;
        }

        protected override bool DoDismiss()
        {
            _feedbackTimer.Cancel();
            ShowFeedback("");
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            var feedback = properties as MuriMultiFeedbackProperties;
            // When the properties are of another type, the config is missing or feedback is turned
            // off, done is still called, so the caller is not left waiting.
            if (feedback == null || _config == null || !_config.trialFeedbackEnabled)
            {
                done?.Invoke(this);
                return;
            }

            // Timeout is checked first, so a timed-out trial shows "No response" whatever
            // isCorrect holds.
            ShowFeedback(feedback.isTimeout ? "No response" : feedback.isCorrect ? "Correct" : "Incorrect");
            // A missing timing config gives a zero-second wait; with feedbackDuration 0.5 the word
            // stays for 0.5 s, then clears and done runs.
            FeedbackThenDone(feedback.timingConfig?.feedbackDuration ?? 0f, done).Forget();
        }

        private async UniTaskVoid FeedbackThenDone(float seconds, Action<ITaskTrialFeedback> done)
        {
            await _feedbackTimer.StartDelay(seconds);
            ShowFeedback("");
            done?.Invoke(this);
        }

        private void ShowFeedback(string text)
        {
            // A view whose feedback text is not set simply shows nothing.
            if (_elements.feedbackText != null)
            {
                _elements.feedbackText.text = text;
            }
        }
    }
}
