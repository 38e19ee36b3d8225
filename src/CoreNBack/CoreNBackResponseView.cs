/*
 * Runs an n-back trial's response phase. Presenting shows the item text at its scale with both
 * buttons, and the listeners map collect to 1 and pass to 0. Feedback hides all three, writes a
 * result word, or nothing when the trial shows no feedback. It then clears the word after the
 * feedback time before calling done.
 */
using System;
using TaskPattern;
using UnityEngine;

namespace CoreNBack
{
    /// <summary>
    /// Shows the item (its picture's name) at its size scale; collect
    /// (1) says it is the one n back, pass (0) that it is not. The feedback then lingers for its
    /// time, shown only when the trial gives feedback.
    /// </summary>
    public class CoreNBackResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private CoreNBackTaskControllerViewElements _elements => Elements as CoreNBackTaskControllerViewElements;
        /// <summary>
        /// A direct cast, so a config of another type throws here rather than yielding null.
        /// </summary>
        private CoreNBackViewConfig _config => (CoreNBackViewConfig)Config;

        protected override bool DoPresent()
        {
            _elements.stimulusText.text = _config.item;
            _elements.stimulusText.transform.localScale = Vector3.one * _config.scale;
            _elements.stimulusText.gameObject.SetActive(true);
            _elements.collectButton.gameObject.SetActive(true);
            _elements.passButton.gameObject.SetActive(true);
            return false;
        }

        protected override void AddListeners()
        {
            // Clears first so that repeated AddListeners calls never register a button twice.
            RemoveListeners();
            _elements.collectButton.onClick.AddListener(() => TappedButton(1));
            _elements.passButton.onClick.AddListener(() => TappedButton(0));
        }

        protected override void RemoveListeners()
        {
            _elements.collectButton.onClick.RemoveAllListeners();
            _elements.passButton.onClick.RemoveAllListeners();
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // Detaches the buttons first so taps during feedback are not taken as answers.
            RemoveListeners();
            var result = (CoreNBackTrialResult)properties;
            _elements.stimulusText.gameObject.SetActive(false);
            _elements.collectButton.gameObject.SetActive(false);
            _elements.passButton.gameObject.SetActive(false);
            // Timeout is checked before correctness. For example, showFeedback true with timedOut
            // true shows "Too slow", and showFeedback false shows an empty text whatever the
            // outcome.
            _elements.feedbackText.text = !result.showFeedback ? "" : result.timedOut ? "Too slow" : result.isCorrect ? "Correct!" : "Incorrect";
            // The text stays for feedbackTime, then clears before done receives this view.
            RunAfterDelay(_config.feedbackTime, () =>
            {
                _elements.feedbackText.text = "";
                done?.Invoke(this);
            });
        }
    }
}
