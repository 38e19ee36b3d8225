/*
 * Two-button response view. On present it sets up button alphas and key bindings once, then shows
 * and enables both buttons. It labels them from the item config and stamps responseStartTime. A
 * tap records responseTime before the base tap handling runs. The responder reads both times
 * through IDmccSternbergResponderSource. Trial feedback only disables the buttons and then calls
 * the done callback at once.
 */
using System;

//unity
using UnityEngine;

//fm framework
using NewMuri.Core;
using NewMuri;
using BGC.Utility;
using TaskPattern;

namespace NewDmccSternberg
{
	public class DmccSternbergResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IDmccSternbergResponderSource
	{
        protected Action<ITaskTrialFeedback> _trialFeedbackDone;
        double responseTime = 0.0;
        double responseStartTime = 0.0;
        /// <summary>
        /// Makes SetupButtons run once per view instance, so alpha or key settings changed later
        /// are not applied.
        /// </summary>
        bool buttonsSetup = false;
        DmccSternbergResponseViewElements _elements {
			get { return Elements as DmccSternbergResponseViewElements; }
		}
		DmccSternbergResponseViewConfig _config {
            get { return Config as DmccSternbergResponseViewConfig; }
        }

        protected override bool DoPresent()
        {
            if (!buttonsSetup)
            {
                SetupButtons();
                buttonsSetup = true;
            }

            _elements.container.gameObject.SetActive(true);
            ShowButtons(true);

            // Labels are refreshed on each present, because the shared item config changes per
            // trial.
            _elements.buttonA.labelText.text = _config.itemConfig.button1Label;
            _elements.buttonB.labelText.text = _config.itemConfig.button2Label;

            //use to track the time from after question till response
            responseStartTime = Epoch.Time;

            return false;
        }

        private void SetupButtons() {
            _elements.buttonA.activeAlpha = _config.enabledButtonAlpha;
            _elements.buttonA.inactiveAlpha = _config.disabledButtonAlpha;

            _elements.buttonB.activeAlpha = _config.enabledButtonAlpha;
            _elements.buttonB.inactiveAlpha = _config.disabledButtonAlpha;

            if (_config.keyboardInputConfig.keyboardInputsEnabled) {
                // The first parsed key goes to buttonA and the second to buttonB, so the key
                // string must yield at least two key codes.
                var keyList = GeneralResponseKeyboardUtils.ParseToKeyCodeList(_config.keyboardInputConfig.keyListString);
                _elements.buttonA.SetKeyInput(keyList[0], _config.keyboardInputConfig.keyLabelsEnabled);
                _elements.buttonB.SetKeyInput(keyList[1], _config.keyboardInputConfig.keyLabelsEnabled);
            } else {
                _elements.buttonA.SetKeyInput(KeyCode.None, false);
                _elements.buttonB.SetKeyInput(KeyCode.None, false);
            }

        }

        protected override void AddListeners() {
            // Clearing first keeps repeated AddListeners calls from stacking duplicate handlers.
            RemoveListeners();
			// buttonA reports index 0 and buttonB index 1; these indexes line up with button1Label
			// and button2Label.
			_elements.buttonA.clickEvent.AddListener (() => TappedButton (0));
			_elements.buttonB.clickEvent.AddListener (() => TappedButton (1));
		}

		protected override void RemoveListeners() {
			 _elements.buttonA.clickEvent.RemoveAllListeners();
			 _elements.buttonB.clickEvent.RemoveAllListeners();
		}

		void ShowButtons(bool show)
		{
            // Both buttons stay visible; the show argument only switches their active state.
            _elements.buttonA.gameObject.SetActive(true);
            _elements.buttonB.gameObject.SetActive(true);
            _elements.buttonA.SetButtonActive(show);
	 		_elements.buttonB.SetButtonActive(show);
        }

        protected override void TappedButton(int index)
        {
            Debug.Log(string.Format("[DmccSternbergResponseView] TappedButton: {0}\n", index));
            //record time
            responseTime = Epoch.Time;

            //call default for options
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

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _trialFeedbackDone = done;
            ShowButtons(false);
            // Feedback finishes in the same call: the buttons are disabled and done is invoked
            // right away.
            PresentTrialFeedbackDone();
        }

        private void PresentTrialFeedbackDone() {
			_trialFeedbackDone?.Invoke(this);
			// Cleared so each stored callback fires at most once.
			_trialFeedbackDone = null;
		}
    }
}
