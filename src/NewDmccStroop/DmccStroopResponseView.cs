/*
 * Each presentation rebuilds the button labels and key bindings from the current item config.
 * Listeners are rebuilt from scratch, with each closure holding its own index, and the responder
 * reads the two timestamps after the trial.
 */
using System;
using System.Collections.Generic;
using BGC.Utility;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewDmccStroop
{
    /// <summary>
    /// The colour buttons: button i stands for the i-th response colour and answers i, by tap or by
    /// the i-th key of the keyboard config; buttons past the colours are hidden. It stamps when the
    /// buttons appear and when one is chosen (Epoch milliseconds) and disables them during feedback.
    /// </summary>
    public class DmccStroopResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private double _responseStartTime;
        private double _responseTime;

        private DmccStroopResponseViewElements _elements => Elements as DmccStroopResponseViewElements;
        private DmccStroopResponseViewConfig _config => Config as DmccStroopResponseViewConfig;

        /// <summary>
        /// A new array on each access, always the four buttons A to D, so the loops never reach a
        /// fifth colour.
        /// </summary>
        private MuriButton[] Buttons => new[] { _elements.buttonA, _elements.buttonB, _elements.buttonC, _elements.buttonD };

        /// <summary>
        /// A missing colour list counts as empty, which hides all four buttons and makes
        /// GetResponseColorString return "" for every index.
        /// </summary>
        private List<string> ResponseColors => _config.itemConfig.responseColors ?? new List<string>();

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);

            GeneralTaskResponseKeyboardInputConfig keyboard = _config.keyboardInputConfig;
            // Keys are parsed only when keyboard input is on; otherwise the empty list leaves
            // every button on KeyCode.None.
            List<KeyCode> keys = keyboard != null && keyboard.keyboardInputsEnabled
                ? GeneralResponseKeyboardUtils.ParseToKeyCodeList(keyboard.keyListString)
                : new List<KeyCode>();

            MuriButton[] buttons = Buttons;
            for (int i = 0; i < buttons.Length; i++)
            {
                bool used = i < ResponseColors.Count;
                buttons[i].gameObject.SetActive(used);
                if (!used)
                {
                    continue;
                }
                buttons[i].labelText.text = ResponseColors[i];
                // With fewer keys than colours, for example two keys for four colours, buttons C
                // and D get KeyCode.None.
                buttons[i].SetKeyInput(i < keys.Count ? keys[i] : KeyCode.None, keyboard != null && keyboard.keyLabelsEnabled);
                buttons[i].SetButtonActive(true);
            }

            // Stamped after the buttons are set up, so the response start is taken from this
            // point.
            _responseStartTime = Epoch.Time;
            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking listeners that would call
            // TappedButton more than once per click.
            RemoveListeners();
            MuriButton[] buttons = Buttons;
            for (int i = 0; i < buttons.Length; i++)
            {
                // Copies i so each closure keeps its own index instead of sharing the loop
                // variable.
                int index = i;
                buttons[i].clickEvent.AddListener(() => TappedButton(index));
            }
        }

        protected override void RemoveListeners()
        {
            foreach (MuriButton button in Buttons)
            {
                button.clickEvent.RemoveAllListeners();
            }
        }

        protected override void TappedButton(int index)
        {
            Debug.Log(string.Format("[DmccStroopResponseView] TappedButton: {0}\n", index));
            // Stamped before the index is passed on to the base handler.
            _responseTime = Epoch.Time;
            base.TappedButton(index);
        }

        /// <summary>
        /// The colour name of button <paramref name="index"/>, or "" for no button.
        /// </summary>
        public string GetResponseColorString(int index)
        {
            // The task passes -1 on a timeout, which gives "" here.
            return index >= 0 && index < ResponseColors.Count ? ResponseColors[index] : "";
        }

        public double GetResponseStartTime()
        {
            return _responseStartTime;
        }

        public double GetResponseTime()
        {
            return _responseTime;
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            foreach (MuriButton button in Buttons)
            {
                button.SetButtonActive(false);
            }
            done?.Invoke(this);
        }
    }
}
