using System;
using System.Collections.Generic;
using BGC.Utility;
using CoreTP;
using Cysharp.Threading.Tasks;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewMuriMulti
{
    /// <summary>
    /// Puts the trial's answers on the buttons (label and image; buttons without an answer are
    /// hidden) after the answers' delay, then reports itself presented so the responder starts
    /// listening. A tap answers with the button's index. It stamps when the buttons appear and when
    /// one is tapped (Epoch milliseconds) for the responder. Feedback disables the buttons.
    /// </summary>
    public class MuriMultiResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private readonly CoreTimer _timer = new CoreTimer();
        private int _presentId;

        private MuriMultiResponseViewElements _elements => Elements as MuriMultiResponseViewElements;
        private MuriMultiResponseViewConfig _config => Config as MuriMultiResponseViewConfig;

        /// <summary>
        /// When the buttons appeared in this trial.
        /// </summary>
        public double ResponseStartTime { get; private set; }

        /// <summary>
        /// When a button was tapped in this trial; -1 before.
        /// </summary>
        public double ResponseTime { get; private set; } = -1;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowButtons(null);
            ShowAfterDelay(++_presentId).Forget();
            return true;
        }

        protected override bool DoDismiss()
        {
            _presentId++;
            _timer.Cancel();
            ShowButtons(null);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private async UniTaskVoid ShowAfterDelay(int presentId)
        {
            List<ResponseConfig> responses = _config.itemConfig.responseConfigs;
            float delay = responses.Count > 0 && responses[0].timing != null ? responses[0].timing.delay : 0f;
            await _timer.StartDelay(delay);
            if (presentId != _presentId)
            {
                return;
            }

            ShowButtons(responses);
            ResponseTime = -1;
            ResponseStartTime = Epoch.Time;
            PresentDone();
        }

        /// <summary>
        /// Null hides every button.
        /// </summary>
        private void ShowButtons(List<ResponseConfig> responses)
        {
            MuriButton[] buttons = _elements.Buttons;
            for (int i = 0; i < buttons.Length; i++)
            {
                ResponseConfig response = responses != null && i < responses.Count ? responses[i] : null;
                buttons[i].gameObject.SetActive(response != null);
                if (response == null)
                {
                    continue;
                }

                if (buttons[i].labelText != null)
                {
                    buttons[i].labelText.text = response.label ?? "";
                }
                if (buttons[i].button != null && buttons[i].button.image != null)
                {
                    buttons[i].button.image.sprite = response.sprite;
                }
                buttons[i].SetKeyInput(KeyCode.None, false);
                buttons[i].SetButtonActive(true);
            }
        }

        protected override void AddListeners()
        {
            RemoveListeners();
            MuriButton[] buttons = _elements.Buttons;
            for (int i = 0; i < buttons.Length; i++)
            {
                int index = i;
                buttons[i].clickEvent.AddListener(() => TappedButton(index));
            }
        }

        protected override void RemoveListeners()
        {
            foreach (MuriButton button in _elements.Buttons)
            {
                button.clickEvent.RemoveAllListeners();
            }
        }

        protected override void TappedButton(int index)
        {
            ResponseTime = Epoch.Time;
            base.TappedButton(index);
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            foreach (MuriButton button in _elements.Buttons)
            {
                button.SetButtonActive(false);
            }
            done?.Invoke(this);
        }
    }
}
