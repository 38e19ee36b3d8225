/*
 * Shows the two response choices, itemA and itemB, and records when they appeared and when one was
 * chosen. DoPresent fills each choice's images from the shared item config and stamps
 * responseStartTime. Button clicks and configured keys both go to TappedButton with 1 or 2, which
 * stamps responseTime before the base class handles the press. DalbeViaResponder reads both
 * timestamps through IDalbeViaResponderSource. Trial feedback hides the buttons, turns off the key
 * listener and completes at once.
 */
using System.Collections.Generic;
using TaskPattern;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using NewMuri;
using BGC.Utility;
using NewMuri.Core;
using JALVOTIA.Core;

namespace DalbeVia
{
    public class DalbeViaResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IDalbeViaResponderSource
    {
        // Trial Feedback completion
        protected Action<ITaskTrialFeedback> _trialFeedbackDone;

        private DalbeViaResponseViewElements _elements => Elements as DalbeViaResponseViewElements;
        private DalbeViaResponseViewConfig _config => Config as DalbeViaResponseViewConfig;

        /// <summary>
        /// This field is set only in TappedButton. On a timeout it keeps the previous trial's
        /// value, but DalbeViaResponder reports -1 in that case.
        /// </summary>
        double responseTime;
        double responseStartTime;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);

            // Turn on the buttons
            ShowButtons(true);

            
            SetArrows(_config.itemConfig.resp1Arrows, _elements.itemA.arrows.images);
            SetArrows(_config.itemConfig.resp2Arrows, _elements.itemB.arrows.images);

            // Response timing starts here, after the arrows are assigned. ReactionTime in the
            // trial log is responseTime minus this value.
            responseStartTime = Epoch.Time;

            return false;
        }

        private void SetArrows(List<Sprite> sprites, List<Image> images)
        {
            // The sprite count drives the loop, so images must have at least as many entries as
            // the response string has characters.
            for (int i = 0; i < sprites.Count; i++)
            {
                images[i].sprite = sprites[i];
            }
        }

        // Listen to the button presses
        protected override void AddListeners()
        {
            // Old listeners are cleared first, so calling this again does not make one click fire
            // twice.
            RemoveListeners();

            _elements.itemA.button.onClick.AddListener(() =>
            {
                // Index 1 means itemA and index 2 means itemB. The key mapping below uses the same
                // numbering.
                TappedButton(1);
            });
            _elements.itemB.button.onClick.AddListener(() =>
            {
                TappedButton(2);
            });
        }

        protected override void RemoveListeners()
        {
            _elements.itemA.button.onClick.RemoveAllListeners();
            _elements.itemB.button.onClick.RemoveAllListeners();
        }

        protected override void AddKeyboardListeners()
        {
            RemoveKeyboardListeners();

            // When there is no keyboard config or input object, keyboard setup is skipped and only
            // clicks work.
            NewGeneralTaskResponseKeyboardInput keyboardInputObject = _config?.keyboardInputConfig?.keyboardInputObject;

            if (keyboardInputObject != null && keyboardInputObject.keysEnabled)
            {
                // Set up the dictionary assigning keys to button press indices
                keyboardInputObject.InitializeKeys();

                // Add a listener to the NewGeneralTaskResponseKeyboardInput object so that it fires off unity events
                // when the correct keys are pressed
                keyboardInputObject.onKeyDownEvents = new List<UnityEngine.Events.UnityEvent>(keyboardInputObject.keys.Count);

                for (int i = 0; i < keyboardInputObject.keys.Count; ++i)
                {
                    // The value is copied inside the loop because a lambda that captured i would
                    // see its final value. Key 0 therefore maps to button 1 and key 1 to button 2.
                    int keyIndexInc = i + 1;
                    keyboardInputObject.onKeyDownEvents.Add(new UnityEngine.Events.UnityEvent());
                    keyboardInputObject.onKeyDownEvents[i].AddListener(() =>
                    {
                        TappedButton(keyIndexInc);
                    });
                }

                // Assign labels to the buttons appropriately
                if (_config.keyboardInputConfig.keyLabelsEnabled)
                {
                    // Showing labels needs at least two configured keys.
                    _elements.itemA.keyboardButtonText.text = keyboardInputObject.KeyToString(keyboardInputObject.keys[0].ToString());
                    _elements.itemB.keyboardButtonText.text = keyboardInputObject.KeyToString(keyboardInputObject.keys[1].ToString());
                }

                // Turn on the keyboard event listener at this point
                keyboardInputObject.AddKeyListener();
            }
        }

        protected override void RemoveKeyboardListeners()
        {
            NewGeneralTaskResponseKeyboardInput keyboardInputObject = _config?.keyboardInputConfig?.keyboardInputObject;

            // onKeyDownEvents exists only after AddKeyboardListeners has run, so this does nothing
            // before then.
            if(keyboardInputObject != null && keyboardInputObject.keysEnabled && keyboardInputObject.onKeyDownEvents != null)
            {
                // This expects one event per key, as AddKeyboardListeners builds them.
                for (int i = 0; i < keyboardInputObject.keys.Count; ++i)
                {
                    keyboardInputObject.onKeyDownEvents[i].RemoveAllListeners();
                }
            }
        }

        /// <summary>
        /// Turns on and off the buttons so the user can no longer select new ones and also disables the listener object.
        /// </summary>
        /// <param name="show"></param>
        private void ShowButtons(bool show)
        {
            _elements.itemA.container.gameObject.SetActive(show);
            _elements.itemB.container.gameObject.SetActive(show);

            string keyListenerObjectName = _config?.keyboardInputConfig?.keyboardInputObject?.keyListenerObjectName;
            // Toggles the key listener only when an object with the configured name is found in
            // the scene.
            if (keyListenerObjectName != null && GameObject.Find(keyListenerObjectName))
            {
                GameObject.Find(keyListenerObjectName).GetComponent<NewGeneralTaskResponseKeyboardInput>().keyListenerEnabled = show;
            }
        }

        protected override void TappedButton(int index)
        {
            Debug.Log($"[DalbeViaResponseView] TappedButton: {index}\n");

            // Stamps the time before the base class handles the press. For example, a start of
            // 100.0 and a tap at 101.25 give a logged ReactionTime of 1.25.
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

        public bool IsAStarterExample()
		{
            return true;
        }

        /// <summary>
        /// The buttons are hidden and keys disabled first, so no second response can arrive, and
        /// then feedback completes at once.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _trialFeedbackDone = done;
            ShowButtons(false);
            
            PresentTrialFeedbackDone();
        }

        private void PresentTrialFeedbackDone()
        {
            // The callback is cleared after it runs, so it cannot run twice.
            _trialFeedbackDone?.Invoke(this);
            _trialFeedbackDone = null;
        }
    }
}
