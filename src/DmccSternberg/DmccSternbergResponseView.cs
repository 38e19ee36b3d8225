/*
 * Shows the two response buttons for a trial, maps clicks and key presses to a button index, and
 * records when responding became possible and when a response came. DoPresent sets the labels and
 * stamps responseStartTime, and TappedButton stamps responseTime before passing the index on. The
 * responder reads both stamps through IDmccSternbergResponderSource. Feedback only disables the
 * buttons and then reports completion at once.
 */
using System;
using System.Collections.Generic;
using BGC.MonoUtility;
using BGC.Utility;
using NewMuri;
using TaskPattern;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;
using NewMuri.Core;
using NewDmccSternberg;
using JALVOTIA.Core;

namespace DmccSternberg
{
    public class DmccSternbergResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IDmccSternbergResponderSource
    {
        protected Action<ITaskTrialFeedback>		_trialFeedbackDone;

        private DmccSternbergResponseViewElements _elements => Elements as DmccSternbergResponseViewElements;
		private DmccSternbergResponseViewConfig _config =>
			Config as DmccSternbergResponseViewConfig;

        private double responseTime;
        private double responseStartTime;

		/// <summary>
		/// Button A shows button1Label (NO from the loader) and sends index 0, and B shows
		/// button2Label and sends 1, matching the correct field that DmccSternbergTrialEvaluator
		/// compares.
		/// </summary>
		protected override bool DoPresent()
		{
            _elements.container.gameObject.SetActive(true);
            ShowButtons(true);
			_elements.itemA.buttonLabel.text = _config.itemConfig.button1Label;
            _elements.itemB.buttonLabel.text = _config.itemConfig.button2Label;
            // Reaction time in the trial log is measured from this stamp.
            responseStartTime = Epoch.Time;
			return false;
		}
		
		protected override void AddListeners()
		{
            // Clearing first keeps repeated calls from stacking a second handler on each button.
            RemoveListeners();
            _elements.itemA.button.onClick.AddListener(delegate { TappedButton(0); });
			_elements.itemB.button.onClick.AddListener(delegate { TappedButton(1); });
			
		}

		protected override void RemoveListeners()
		{
            _elements.itemA.button.onClick.RemoveAllListeners();
            _elements.itemB.button.onClick.RemoveAllListeners();
		}
		
		private void ShowButtons(bool show)
		{
            // Containers stay active either way; show only switches opacity, clickability and the
            // keyboard listener, so disabled buttons stay visible at the disabled opacity.
            _elements.itemA.container.gameObject.SetActive(true);
            _elements.itemB.container.gameObject.SetActive(true);
            float opacity = show ? _config.taskConfig.enabledResponseButtonOpacity : _config.taskConfig.disabledResponseButtonOpacity;
            _elements.itemA.canvasGroup.alpha = opacity;
            _elements.itemB.canvasGroup.alpha = opacity;
            _elements.itemA.button.enabled = show;
            _elements.itemB.button.enabled = show;

            ToggleKeyboardInput(show);
        }

        private void ToggleKeyboardInput(bool toggle)
        {
            if (GameObject.Find(_config?.keyboardInputConfig?.keyboardInputObject.keyListenerObjectName))
            {
                GameObject.Find(_config?.keyboardInputConfig?.keyboardInputObject.keyListenerObjectName).GetComponent<NewGeneralTaskResponseKeyboardInput>().keyListenerEnabled = toggle;
            }
        }

        protected override void AddKeyboardListeners()
        {
            RemoveKeyboardListeners();
            NewGeneralTaskResponseKeyboardInput keyboardInput = _config?.keyboardInputConfig?.keyboardInputObject;
            if (keyboardInput.keysEnabled)
            {
                keyboardInput.InitializeKeys();
                // A fresh event list is built with one event per configured key, replacing any
                // earlier one.
                keyboardInput.onKeyDownEvents = new List<UnityEngine.Events.UnityEvent>(keyboardInput.keys.Count);
                for (int i = 0; i < keyboardInput.keys.Count; i++)
                {
                    // Keyboard key i sends index i, so the first key sends 0 as button A does.
                    int keyIndex = i;
                    // keyIndex is a per-iteration copy; capturing i itself would give every
                    // handler the loop's final value.
                    keyboardInput.onKeyDownEvents.Add(new UnityEngine.Events.UnityEvent());
                    keyboardInput.onKeyDownEvents[i].AddListener(delegate { TappedButton(keyIndex); });
                }

                if (_config.keyboardInputConfig.keyLabelsEnabled)
                {
                    // Labels read keys 0 and 1, so at least two keys must be configured when
                    // labels are enabled.
                    _elements.itemA.keyboardButtonText.text = keyboardInput.KeyToString(keyboardInput.keys[0].ToString());
                    _elements.itemB.keyboardButtonText.text = keyboardInput.KeyToString(keyboardInput.keys[1].ToString());
                }
                
                keyboardInput.AddKeyListener();
            }
        }

        protected override void RemoveKeyboardListeners()
        {
            NewGeneralTaskResponseKeyboardInput keyboardInput = _config?.keyboardInputConfig.keyboardInputObject;
            // When onKeyDownEvents is null there is nothing to clear.
            if (keyboardInput.keysEnabled && keyboardInput.onKeyDownEvents != null)
            {
                for (int i = 0; i < keyboardInput.keys.Count; i++)
                {
                    keyboardInput.onKeyDownEvents[i].RemoveAllListeners();
                }
            }
        }

        protected override void TappedButton(int index)
        {
            Debug.Log(string.Format("[DmccSternbergResponseView] TappedButton: {0}\n", index));
            // The press time is stored before the base handling runs, so GetResponseTime already
            // returns it when the index is processed.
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

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
		{
            // properties is not read; the callback is stored, the buttons are disabled, and the
            // callback runs immediately.
            _trialFeedbackDone = done;
            ShowButtons(false);
            PresentTrialFeedbackDone();
		}
		
		private void PresentTrialFeedbackDone()
		{
			// The callback is cleared after it is invoked, so it fires once per feedback request.
			_trialFeedbackDone?.Invoke(this);
			_trialFeedbackDone				= null;
		}
	}
}
