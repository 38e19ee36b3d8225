/*
 * Shows the two answer buttons for a trial and sends taps to the base responder as index 0 (A) or
 * 1 (B). Labels come from the item config set for the trial. As trial feedback it hides the
 * buttons and calls the done callback at once. The delay timer keeps at most one timer instance
 * and cancels any pending delay before reuse.
 */
using CoreTP;
using Cysharp.Threading.Tasks;
using System;
using TaskPattern;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace NewMuriHub
{
    public class MuriHubResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IMuriHubResponderSource
    {
        MuriHubResponseViewElements _elements => Elements as MuriHubResponseViewElements;
        MuriHubResponseViewConfig _config => Config as MuriHubResponseViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);

            // The previous trial's feedback hides the buttons, so they must be shown again here.
            ShowButtons(true);
            _elements.itemA.buttonLabel.text = _config.itemConfig.choiceA;
            _elements.itemB.buttonLabel.text = _config.itemConfig.choiceB;
            
            return false;
        }

        protected override void AddListeners()
        {
            // Clearing the handlers first keeps repeated calls from stacking them, so one tap
            // sends one index.
            RemoveListeners();
            // Index 0 is scored as correctResponse 1 (non-match), and index 1 as correctResponse 2
            // (match).
            _elements.itemA.button.onClick.AddListener(() => { TappedButton(0); });
            _elements.itemB.button.onClick.AddListener(() => { TappedButton(1); });
        }

        protected override void RemoveListeners()
        {
            _elements.itemA.button.onClick.RemoveAllListeners();
            _elements.itemB.button.onClick.RemoveAllListeners();
        }

        private void ShowButtons(bool show)
        {
            _elements.itemA.container.gameObject.SetActive(show);
            _elements.itemB.container.gameObject.SetActive(show);
        }

        protected override void TappedButton(int index)
        {
            Debug.Log(string.Format("[MuriHubResponseView] TappedButton: {0}\n", index));
            base.TappedButton(index);
        }

        public bool IsAStarterExample()
        {
            return true;
        }

        #region DelayTimer
        private CoreTP.CoreTimer _delayTimer;
        private CoreTP.CoreTimer DelayTimer()
        {
            _delayTimer?.Cancel();
            if (_delayTimer == null)
            {
                _delayTimer = new CoreTP.CoreTimer();
            }
            return _delayTimer;
        }

        private void CancelDelayTimer()
        {
            _delayTimer?.Cancel();
        }
        #endregion

        #region ITaskTrialFeedback
        Action<ITaskTrialFeedback> _feedbackDone;

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _feedbackDone = done;
            DoNormalFeedback(properties as MuriHubFeedbackProperties);
        }

        private async UniTaskVoid DoNormalFeedback(MuriHubFeedbackProperties properties)
        {
            ShowButtons(false);
            FeedbackDone();
        }

        private void FeedbackDone()
        {
            // The field is cleared before the call, so a callback runs at most once even if
            // FeedbackDone is reached again, including from inside the callback.
            Action<ITaskTrialFeedback> feedbackDone = _feedbackDone;
            _feedbackDone = null;
            if (feedbackDone == null)
            {
                return;
            }

            feedbackDone(this);
        }
        #endregion
    }
}
