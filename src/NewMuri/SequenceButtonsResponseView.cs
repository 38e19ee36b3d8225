using System;
using System.Collections.Generic;
using CoreSequence;
using TaskPattern;
using UnityEngine;

namespace NewMuri
{
    /// <summary>
    /// Two answer buttons for a task whose trials run through a trial sequence. They take answers
    /// only while the sequence shows the response element (""), and a tap or the button's key
    /// answers the sequence's pending "Response" request: 1 for buttonA, 2 for buttonB. With
    /// keyboard input on, the first key of the config's list answers for buttonA and the second
    /// for buttonB. Each task labels the buttons itself (SetupButtons).
    /// </summary>
    public abstract class SequenceButtonsResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private ISequenceResponseHandle<int> _responseHandle;

        protected SequenceButtonsResponseViewElements ButtonElements => Elements as SequenceButtonsResponseViewElements;

        protected abstract GeneralTaskResponseKeyboardInputConfig KeyboardInputConfig { get; }

        /// <summary>
        /// Labels (and styles) the two buttons for the trial being presented.
        /// </summary>
        protected abstract void SetupButtons();

        protected override bool DoPresent()
        {
            _responseHandle = null;
            ButtonElements.container.gameObject.SetActive(true);
            SetupButtons();
            SetupKeys();
            EnableButtons(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _responseHandle = null;
            EnableButtons(false);
            ButtonElements.container.gameObject.SetActive(false);
            return false;
        }

        private void SetupKeys()
        {
            GeneralTaskResponseKeyboardInputConfig keyboard = KeyboardInputConfig;
            List<KeyCode> keys = keyboard != null && keyboard.keyboardInputsEnabled
                ? GeneralResponseKeyboardUtils.ParseToKeyCodeList(keyboard.keyListString)
                : new List<KeyCode>();
            bool labels = keyboard != null && keyboard.keyLabelsEnabled;
            ButtonElements.buttonA.SetKeyInput(keys.Count > 0 ? keys[0] : KeyCode.None, labels);
            ButtonElements.buttonB.SetKeyInput(keys.Count > 1 ? keys[1] : KeyCode.None, labels);
        }

        protected override void AddListeners()
        {
            RemoveListeners();
            ButtonElements.buttonA.clickEvent.AddListener(() => TappedButton(1));
            ButtonElements.buttonB.clickEvent.AddListener(() => TappedButton(2));
        }

        protected override void RemoveListeners()
        {
            ButtonElements.buttonA.clickEvent.RemoveAllListeners();
            ButtonElements.buttonB.clickEvent.RemoveAllListeners();
        }

        private void EnableButtons(bool enable)
        {
            ButtonElements.buttonA.gameObject.SetActive(true);
            ButtonElements.buttonB.gameObject.SetActive(true);
            ButtonElements.buttonA.SetButtonActive(enable);
            ButtonElements.buttonB.SetButtonActive(enable);
        }

        protected override void TappedButton(int index)
        {
            Debug.Log(string.Format("[{0}] TappedButton: {1}\n", GetType().Name, index));
            base.TappedButton(index);
            _responseHandle?.Respond(index);
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key == "")
            {
                EnableButtons(true);
            }
        }

        public override void HideElement(string key)
        {
            if (key == "")
            {
                EnableButtons(false);
            }
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            if (key == "Response")
            {
                _responseHandle = responseHandle as ISequenceResponseHandle<int>;
            }
        }

        /// <summary>
        /// Feedback is done at once, with the buttons off until the next response is asked for.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EnableButtons(false);
            done?.Invoke(this);
        }
    }
}
