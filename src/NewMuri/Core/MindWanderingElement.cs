/*
 * Shows a numbered-choice question after a trial's response and records which choice was made and
 * when. DoPresent resets the reply and stamps the start time. AddListeners wires each button, and
 * each key when the config's keyboard input has keys enabled, to Choose with its 1-based number.
 * Choose accepts only the first answer, stamps the end time and reports completion through the
 * handler set on the base view.
 */
using System.Collections.Generic;
using BGC.Utility;
using JALVOTIA.Core;
using UnityEngine.Events;

namespace NewMuri.Core
{
    /// <summary>
    /// The mind-wandering question a trial shows after its answers: Present shows it and stamps
    /// startTime; the first choice, by tap or by its key (key i for choice i), stamps endTime, keeps
    /// its number (SelectedIntValue, from 1; -1 before a choice) and calls the event handler.
    /// </summary>
    public class MindWanderingElement : CoreTrialElementView
    {
        public double startTime;
        public double endTime;

        /// <summary>
        /// Stays -1 until a choice is made; DoPresent resets it, so a reused element never reports
        /// an earlier answer.
        /// </summary>
        private int _selectedNum = -1;
        /// <summary>
        /// Lets only the first answer count when a tap and a key press, or two taps, arrive
        /// together.
        /// </summary>
        private bool _answered;

        private MindWanderingViewElements _elements => Elements as MindWanderingViewElements;
        private MindWanderingElementConfig _config => Config as MindWanderingElementConfig;
        private NewGeneralTaskResponseKeyboardInput _keyboardInput => _config?.keyboardInputConfig?.keyboardInputObject;

        public int SelectedIntValue()
        {
            return _selectedNum;
        }

        protected override bool DoPresent()
        {
            _selectedNum = -1;
            _answered = false;
            // Stays 0 until a choice is made.
            endTime = 0;
            _elements.container.gameObject.SetActive(true);
            startTime = Epoch.Time;
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking listeners that would fire Choose
            // twice per click.
            RemoveListeners();
            for (int i = 0; i < _elements.choices.Count; i++)
            {
                // A fresh local per loop gives each lambda its own number: the button at index 0
                // answers 1, index 1 answers 2.
                int num = i + 1;
                _elements.choices[i].onClick.AddListener(() => Choose(num));
            }

            if (_keyboardInput != null && _keyboardInput.keysEnabled)
            {
                _keyboardInput.InitializeKeys();
                // A new list built in key order makes event i belong to key i, so key i answers i
                // + 1.
                _keyboardInput.onKeyDownEvents = new List<UnityEvent>();
                for (int i = 0; i < _keyboardInput.keys.Count; i++)
                {
                    int num = i + 1;
                    _keyboardInput.onKeyDownEvents.Add(new UnityEvent());
                    _keyboardInput.onKeyDownEvents[i].AddListener(() => Choose(num));
                }
                _keyboardInput.AddKeyListener();
            }
        }

        protected override void RemoveListeners()
        {
            _elements.choices.ForEach(choice => choice.onClick.RemoveAllListeners());
            _keyboardInput?.onKeyDownEvents?.ForEach(e => e.RemoveAllListeners());
        }

        private void Choose(int num)
        {
            if (_answered)
            {
                return;
            }
            _answered = true;
            _selectedNum = num;
            endTime = Epoch.Time;
            ElementDone();
        }
    }
}
