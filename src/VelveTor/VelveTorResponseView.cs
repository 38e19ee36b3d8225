using System;
using System.Collections.Generic;
using BGC.Utility;
using JALVOTIA.Core;
using NewMuri;
using NewVelveTor;
using TaskPattern;
using UnityEngine;
using UnityEngine.Events;

namespace VelveTor
{
    /// <summary>
    /// The two response buttons, each showing one response word in its ink: buttonA answers 1,
    /// buttonB 2, by tap or, with the scene's keyboard input on, by its first and second key. The
    /// buttons take answers from when the responder listens until the trial's feedback, and the
    /// view stamps when they came up and when one was chosen.
    /// </summary>
    public class VelveTorResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private VelveTorResponseViewElements _elements => Elements as VelveTorResponseViewElements;
        private VelveTorResponseViewConfig _config => Config as VelveTorResponseViewConfig;

        private double responseTime;
        private double responseStartTime;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            SetupButton(_elements.buttonA, _config.itemConfig.choiceA, _config.itemConfig.choiceAColor);
            SetupButton(_elements.buttonB, _config.itemConfig.choiceB, _config.itemConfig.choiceBColor);
            EnableButtons(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            EnableButtons(false);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private void SetupButton(MuriButton button, string word, Color ink)
        {
            button.labelText.text = word;
            button.labelText.color = ink;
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

        /// <summary>
        /// The responder listens from here on, so the buttons come up, the reaction time starts and,
        /// with the scene's keyboard input on, key i answers i + 1 (the first key for buttonA).
        /// </summary>
        protected override void AddKeyboardListeners()
        {
            EnableButtons(true);
            responseStartTime = Epoch.Time;
            NewGeneralTaskResponseKeyboardInput keyboardInput = _config.keyboardInputConfig?.keyboardInputObject;
            if (keyboardInput == null || !keyboardInput.keysEnabled)
            {
                return;
            }
            keyboardInput.InitializeKeys();
            keyboardInput.onKeyDownEvents = new List<UnityEvent>();
            for (int i = 0; i < keyboardInput.keys.Count; i++)
            {
                int answer = i + 1;
                keyboardInput.onKeyDownEvents.Add(new UnityEvent());
                keyboardInput.onKeyDownEvents[i].AddListener(() => TappedButton(answer));
            }
            if (_config.keyboardInputConfig.keyLabelsEnabled)
            {
                _elements.buttonA.keyLabelText.text = keyboardInput.KeyToString(keyboardInput.keys[0].ToString());
                _elements.buttonB.keyLabelText.text = keyboardInput.KeyToString(keyboardInput.keys[1].ToString());
            }
            keyboardInput.AddKeyListener();
        }

        protected override void RemoveKeyboardListeners()
        {
            _config.keyboardInputConfig?.keyboardInputObject?.onKeyDownEvents?.ForEach(keyDown => keyDown.RemoveAllListeners());
        }

        private void EnableButtons(bool enable)
        {
            _elements.buttonA.SetButtonActive(enable);
            _elements.buttonB.SetButtonActive(enable);
        }

        protected override void TappedButton(int index)
        {
            responseTime = Epoch.Time;
            base.TappedButton(index);
        }

        public double GetResponseTime()
        {
            return responseTime;
        }

        public double GetResponseStartTime()
        {
            return responseStartTime;
        }

        /// <summary>
        /// Feedback only turns the buttons off and is done at once.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EnableButtons(false);
            done?.Invoke(this);
        }
    }
}
