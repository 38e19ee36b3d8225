/*
 * Lays out one answer button per trial option and hands the chosen string to the trial sequence.
 * DoPresent resets the shared state (_responseHandle, _selected), labels and keys the buttons from
 * Options and the config, and leaves them off. ShowElement and HideElement for "Resp" then turn
 * them on and off. OnSequenceResponseNeeded stores the handle that Answer later spends once.
 * PresentTrialFeedback turns the buttons off and calls done either at once or, when there is
 * feedback, after the feedback time has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSequence;
using TaskPattern;
using UnityEngine;

namespace NewMuri
{
    /// <summary>
    /// Answer buttons whose answers are strings, for a task whose trials run through a trial
    /// sequence: one button per option of the trial (the rest hidden), taking answers while the
    /// sequence shows "Resp". A tap (or the option's key) answers the pending "Response" request with
    /// the option; with the submit button on, a tap selects the option and Submit answers it; with
    /// skip on, the skip button (or its key) answers "". A view that gives feedback shows "Correct!",
    /// "Incorrect" or "No response" for the feedback time after each answer.
    /// </summary>
    public abstract class SequenceChoicesResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        /// <summary>
        /// Cleared on present, on dismiss and by Answer, so each "Response" request is answered at
        /// most once.
        /// </summary>
        private ISequenceResponseHandle<string> _responseHandle;
        /// <summary>
        /// Null until a tap; Answer drops null, so Submit does nothing before an option is tapped.
        /// </summary>
        private string _selected;

        protected SequenceChoicesResponseViewElements ChoiceElements => Elements as SequenceChoicesResponseViewElements;
        private SequenceChoicesResponseViewConfig ChoiceConfig => Config as SequenceChoicesResponseViewConfig;

        /// <summary>
        /// The answer options of the trial being presented.
        /// </summary>
        protected abstract string[] Options { get; }

        /// <summary>
        /// Whether the answer was right and timed out, and how long to show feedback (seconds); null
        /// gives no feedback.
        /// </summary>
        protected virtual (bool isCorrect, bool timedOut, float seconds)? Feedback(ITaskTrialFeedbackProperties properties) => null;

        protected override bool DoPresent()
        {
            _responseHandle = null;
            _selected = null;
            ChoiceElements.container.gameObject.SetActive(true);
            ShowFeedbackText(null);
            // Keys map to options by position: "Alpha1, Alpha2" with three options leaves the
            // third answerable by tap only. An unknown key name throws from the parser.
            List<KeyCode> keys = ChoiceConfig.keyboardInputConfig != null && ChoiceConfig.keyboardInputConfig.keyboardInputsEnabled
                ? GeneralResponseKeyboardUtils.ParseToKeyCodeList(ChoiceConfig.keyboardInputConfig.keyListString)
                : new List<KeyCode>();
            bool keyLabels = ChoiceConfig.keyboardInputConfig != null && ChoiceConfig.keyboardInputConfig.keyLabelsEnabled;
            for (int i = 0; i < ChoiceElements.options.Count; i++)
            {
                MuriButton option = ChoiceElements.options[i];
                // Buttons past the option count are hidden; options past the button count get no
                // button.
                option.gameObject.SetActive(i < Options.Length);
                option.labelText.text = i < Options.Length ? Options[i] : "";
                option.SetKeyInput(i < keys.Count ? keys[i] : KeyCode.None, keyLabels);
            }
            ChoiceElements.submitButton.gameObject.SetActive(ChoiceConfig.useSubmitButton);
            ChoiceElements.submitButton.labelText.text = ChoiceConfig.submitButtonText;
            ChoiceElements.skipButton.gameObject.SetActive(ChoiceConfig.enableSkip);
            // Only the first key name in skipKey is used, and it is parsed only when skip is on.
            List<KeyCode> skipKey = ChoiceConfig.enableSkip ? GeneralResponseKeyboardUtils.ParseToKeyCodeList(ChoiceConfig.skipKey) : new List<KeyCode>();
            ChoiceElements.skipButton.SetKeyInput(skipKey.Count > 0 ? skipKey[0] : KeyCode.None, keyLabels);
            // The buttons stay off until the sequence shows "Resp".
            EnableButtons(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _responseHandle = null;
            EnableButtons(false);
            ChoiceElements.container.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated AddListeners calls from stacking duplicate listeners.
            RemoveListeners();
            for (int i = 0; i < ChoiceElements.options.Count; i++)
            {
                // A C# for-loop variable is shared across iterations, so each lambda needs its own
                // copy; otherwise every button would report the final index.
                int index = i;
                ChoiceElements.options[i].clickEvent.AddListener(() => TappedButton(index));
            }
            // _selected is read at click time, so Submit sends the latest tapped option.
            ChoiceElements.submitButton.clickEvent.AddListener(() => Answer(_selected));
            ChoiceElements.skipButton.clickEvent.AddListener(() => Answer(""));
        }

        protected override void RemoveListeners()
        {
            ChoiceElements.options.ForEach(option => option.clickEvent.RemoveAllListeners());
            ChoiceElements.submitButton.clickEvent.RemoveAllListeners();
            ChoiceElements.skipButton.clickEvent.RemoveAllListeners();
        }

        private void EnableButtons(bool enable)
        {
            foreach (MuriButton button in ChoiceElements.options)
            {
                // The alphas are set from the config before SetButtonActive applies one of them.
                // The submit and skip buttons keep their own alphas.
                button.activeAlpha = ChoiceConfig.enabledButtonAlpha;
                button.inactiveAlpha = ChoiceConfig.disabledButtonAlpha;
                button.SetButtonActive(enable);
            }
            ChoiceElements.submitButton.SetButtonActive(enable);
            ChoiceElements.skipButton.SetButtonActive(enable);
        }

        protected override void TappedButton(int index)
        {
            Debug.Log(string.Format("[{0}] TappedButton: {1} ({2})\n", GetType().Name, index, Options[index]));
            _selectedButtonNum = index;
            _selected = Options[index];
            // With a submit button, a tap only selects, and a later tap replaces the earlier
            // choice.
            if (!ChoiceConfig.useSubmitButton)
            {
                Answer(_selected);
            }
        }

        /// <summary>
        /// Submit with nothing selected answers nothing.
        /// </summary>
        private void Answer(string answer)
        {
            if (answer == null || _responseHandle == null)
            {
                return;
            }
            // The handle is cleared before Respond, so a second tap or key press cannot answer the
            // same request again.
            ISequenceResponseHandle<string> handle = _responseHandle;
            _responseHandle = null;
            handle.Respond(answer);
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key == "Resp")
            {
                EnableButtons(true);
            }
        }

        public override void HideElement(string key)
        {
            if (key == "Resp")
            {
                EnableButtons(false);
            }
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            if (key == "Response")
            {
                // A handle whose type is not string becomes null here, and answers are then
                // dropped.
                _responseHandle = responseHandle as ISequenceResponseHandle<string>;
            }
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EnableButtons(false);
            var feedback = Feedback(properties);
            // With no feedback, or no text to show it on, done is called at once.
            if (feedback == null || ChoiceElements.feedbackText == null)
            {
                done?.Invoke(this);
                return;
            }
            // timedOut is checked first, so a timed-out trial shows "No response" whatever
            // isCorrect is.
            ShowFeedbackText(feedback.Value.timedOut ? "No response" : feedback.Value.isCorrect ? "Correct!" : "Incorrect");
            // done is called only after the seconds have passed; the buttons stay off until then.
            ChoiceElements.StartCoroutine(EndFeedback(feedback.Value.seconds, done));
        }

        private IEnumerator EndFeedback(float seconds, Action<ITaskTrialFeedback> done)
        {
            yield return new WaitForSeconds(seconds);
            ShowFeedbackText(null);
            done?.Invoke(this);
        }

        private void ShowFeedbackText(string text)
        {
            if (ChoiceElements.feedbackText != null)
            {
                ChoiceElements.feedbackText.text = text ?? "";
                // Null hides the text element; an empty string would leave it active but blank.
                ChoiceElements.feedbackText.gameObject.SetActive(text != null);
            }
        }
    }
}
