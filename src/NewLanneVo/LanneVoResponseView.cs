using System;
using System.Collections.Generic;
using CoreSequence;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewLanneVo
{
    /// <summary>
    /// The two response buttons, labelled with the trial's two responses. They take answers only
    /// while the trial sequence shows the response element (""), and a tap or the button's key
    /// answers the sequence's pending response request: 1 for buttonA, 2 for buttonB. With keyboard
    /// input on, the first key of the config's list answers for buttonA and the second for buttonB.
    /// </summary>
    public class LanneVoResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private ISequenceResponseHandle<int> _responseHandle;

        private LanneVoResponseViewElements _elements => Elements as LanneVoResponseViewElements;
        private LanneVoResponseViewConfig _config => Config as LanneVoResponseViewConfig;

        protected override bool DoPresent()
        {
            _responseHandle = null;
            _elements.container.gameObject.SetActive(true);
            _elements.buttonA.labelText.text = _config.itemConfig.choiceA;
            _elements.buttonB.labelText.text = _config.itemConfig.choiceB;
            SetupKeys();
            EnableButtons(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _responseHandle = null;
            EnableButtons(false);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private void SetupKeys()
        {
            GeneralTaskResponseKeyboardInputConfig keyboard = _config.keyboardInputConfig;
            List<KeyCode> keys = keyboard != null && keyboard.keyboardInputsEnabled
                ? GeneralResponseKeyboardUtils.ParseToKeyCodeList(keyboard.keyListString)
                : new List<KeyCode>();
            bool labels = keyboard != null && keyboard.keyLabelsEnabled;
            _elements.buttonA.SetKeyInput(keys.Count > 0 ? keys[0] : KeyCode.None, labels);
            _elements.buttonB.SetKeyInput(keys.Count > 1 ? keys[1] : KeyCode.None, labels);
        }

        protected override void AddListeners()
        {
            RemoveListeners();
            _elements.buttonA.clickEvent.AddListener(() => TappedButton(1));
            _elements.buttonB.clickEvent.AddListener(() => TappedButton(2));
        }

        protected override void RemoveListeners()
        {
            _elements.buttonA.clickEvent.RemoveAllListeners();
            _elements.buttonB.clickEvent.RemoveAllListeners();
        }

        private void EnableButtons(bool enable)
        {
            _elements.buttonA.gameObject.SetActive(true);
            _elements.buttonB.gameObject.SetActive(true);
            _elements.buttonA.SetButtonActive(enable);
            _elements.buttonB.SetButtonActive(enable);
        }

        protected override void TappedButton(int index)
        {
            Debug.Log(string.Format("[LanneVoResponseView] TappedButton: {0}\n", index));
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
            _responseHandle = responseHandle as ISequenceResponseHandle<int>;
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
