/*
 * Takes both answers of an AX-CPT trial through two buttons and optional keys, with the stimulus
 * view driving it through the public On* calls. A per-trial awaited state (cue, probe or none)
 * gates every tap and keeps the buttons enabled only while an answer is wanted. The probe answer
 * is reported to the base view only after both the probe has been taken down and the answer has
 * come.
 */
using System;
using System.Collections.Generic;
using BGC.Utility;
using JALVOTIA.Core;
using NewMuri;
using TaskPattern;
using UnityEngine.Events;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    /// <summary>
    /// The "Other" (1) and "AX" (2) buttons, and with keyboard input the configured keys (key i for
    /// answer i). They take the cue answer from OnResponse1Ready until it comes (OnContinue1) or times
    /// out, and the probe answer from OnResponse2Ready; the probe answer (OnContinue2) is reported
    /// once the probe is down (OnProbePresentDone), its timeout at once. A missing answer is 0; the
    /// times are Epoch milliseconds, -1 without an answer.
    /// </summary>
    public class DmccAxCptResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        public Action OnContinue1;
        public Action OnContinue2;

        public int firstResponse;
        public int secondResponse;
        public double responseStartTime;
        public double firstResponseTime;
        public double probeResponseStartTime;
        public double responseTime;

        /// <summary>
        /// 1 while the cue answer is asked for, 2 while the probe answer is, else 0.
        /// </summary>
        private int _awaited;
        private bool _answered2;
        private bool _probeDone;

        private DmccAxCptResponseViewElements _elements => Elements as DmccAxCptResponseViewElements;
        private DmccAxCptResponseViewConfig _config => Config as DmccAxCptResponseViewConfig;
        private NewGeneralTaskResponseKeyboardInput _keyboardInput => _config?.keyboardInputConfig?.keyboardInputObject;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            SetupButton(_elements.buttonA, _config.itemConfig.button1Label);
            SetupButton(_elements.buttonB, _config.itemConfig.button2Label);
            // Re-applies the current state, so the buttons show as enabled only if
            // OnResponse1Ready or OnResponse2Ready has already run.
            Await(_awaited);
            return false;
        }

        protected override bool DoDismiss()
        {
            Await(0);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private void SetupButton(MuriButton button, string label)
        {
            button.labelText.text = label;
            // The task config's opacities are doubles and are cast to the button's float alphas.
            button.activeAlpha = (float)_config.taskConfig.enabledResponseButtonOpacity;
            button.inactiveAlpha = (float)_config.taskConfig.disabledResponseButtonOpacity;
        }

        private void Await(int answer)
        {
            _awaited = answer;
            // Any awaited answer enables both buttons; 0 disables them, so taps arriving then are
            // ignored in TappedButton.
            _elements.buttonA.SetButtonActive(answer != 0);
            _elements.buttonB.SetButtonActive(answer != 0);
        }

        public void OnResponse1Ready()
        {
            // OnResponse1Ready starts each trial, so it must run before OnResponse2Ready. For
            // example, with no cue answer, firstResponse stays 0 and firstResponseTime stays -1.
            firstResponse = secondResponse = 0;
            firstResponseTime = responseTime = probeResponseStartTime = -1;
            _answered2 = _probeDone = false;
            responseStartTime = Epoch.Time;
            Await(1);
        }

        public void OnResponse1TimedOut()
        {
            // This does nothing once the cue answer has come, because TappedButton has already set
            // _awaited to 0.
            if (_awaited == 1)
            {
                Await(0);
            }
        }

        public void OnResponse2Ready()
        {
            probeResponseStartTime = Epoch.Time;
            Await(2);
        }

        public void OnResponse2TimedOut()
        {
            // A probe answer already given sets _awaited to 0, so a timeout that arrives later is
            // not reported.
            if (_awaited == 2)
            {
                Await(0);
                ResponseTimedOut();
            }
        }

        public void OnProbePresentDone()
        {
            _probeDone = true;
            // Whichever of this call and the probe tap comes second calls ResponseDone. For
            // example, with a tap at 300 ms and the probe down at 500 ms, the report comes at 500
            // ms.
            if (_answered2)
            {
                ResponseDone();
            }
        }

        protected override void TappedButton(int index)
        {
            if (_awaited == 1)
            {
                firstResponse = index;
                firstResponseTime = Epoch.Time;
                Await(0);
                OnContinue1?.Invoke();
            }
            else if (_awaited == 2)
            {
                // _selectedButtonNum carries the probe answer to the base view.
                secondResponse = _selectedButtonNum = index;
                responseTime = Epoch.Time;
                _answered2 = true;
                Await(0);
                OnContinue2?.Invoke();
                if (_probeDone)
                {
                    ResponseDone();
                }
            }
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking handlers on the buttons.
            RemoveListeners();
            _elements.buttonA.clickEvent.AddListener(() => TappedButton(1));
            _elements.buttonB.clickEvent.AddListener(() => TappedButton(2));
        }

        protected override void RemoveListeners()
        {
            _elements.buttonA.clickEvent.RemoveAllListeners();
            _elements.buttonB.clickEvent.RemoveAllListeners();
        }

        protected override void AddKeyboardListeners()
        {
            RemoveKeyboardListeners();
            if (_keyboardInput == null || !_keyboardInput.keysEnabled)
            {
                return;
            }
            _keyboardInput.InitializeKeys();
            // A fresh list replaces the events from any earlier call.
            _keyboardInput.onKeyDownEvents = new List<UnityEvent>();
            for (int i = 0; i < _keyboardInput.keys.Count; i++)
            {
                // The copy gives each listener its own answer; capturing i itself would give every
                // listener the value i holds after the loop.
                int answer = i + 1;
                _keyboardInput.onKeyDownEvents.Add(new UnityEvent());
                _keyboardInput.onKeyDownEvents[i].AddListener(() => TappedButton(answer));
            }
            // Labels are shown only with at least two keys. A third or later key still reports
            // answer i + 1, but has no label.
            if (_config.keyboardInputConfig.keyLabelsEnabled && _keyboardInput.keys.Count > 1)
            {
                _elements.buttonA.keyLabelText.text = _keyboardInput.KeyToString(_keyboardInput.keys[0].ToString());
                _elements.buttonB.keyLabelText.text = _keyboardInput.KeyToString(_keyboardInput.keys[1].ToString());
            }
            _keyboardInput.AddKeyListener();
        }

        protected override void RemoveKeyboardListeners()
        {
            _keyboardInput?.onKeyDownEvents?.ForEach(e => e.RemoveAllListeners());
        }

        /// <summary>
        /// No feedback is shown; done is called at once.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // The view itself is passed to done.
            done?.Invoke(this);
        }
    }
}
