/*
 * Runs the stimulus part of a trial and its feedback. Presenting shows the probe picture inside
 * its cue-colored outline, waits stimDisplayTime seconds, hides both and shows a black X. Feedback
 * cancels the pending delay and then either ends at once or, on timeout, turns the X red for half
 * a second. _skipNextHide is shared between the two paths: feedback sets it so that the next
 * HideStims call only clears it.
 */
using CoreTP;
using Cysharp.Threading.Tasks;
using System;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        private CoreTP.CoreTimer _sequenceTimer;
        private bool _skipNextHide;

        MuriHubStimulusViewElements _elements => Elements as MuriHubStimulusViewElements;
        MuriHubStimulusViewConfig _config => Config as MuriHubStimulusViewConfig;

        protected override bool DoPresent()
        {
            Debug.Log("[MuriHubStimulusView] DoPresent\n");

            _elements.container.gameObject.SetActive(true);
            // Stops any delay still pending from an earlier presentation or feedback before a new
            // sequence starts.
            CancelDelayTimer();
            StartPresentationSequence();

            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        #region presentation

        private async UniTaskVoid StartPresentationSequence()
        {
            ShowX(false);
            // The X stays hidden while the picture shows and appears only after ShowStims returns.
            await ShowStims();
            ShowX(true);
            _elements.stimA.x.color = Color.black;
        }

        private async UniTask<bool> ShowStims()
        {
            Debug.Log("ShowStims>>>\n");

            _elements.stimA.container.gameObject.SetActive(true);
            _elements.stimA.image.gameObject.SetActive(true);
            _elements.stimA.outline.gameObject.SetActive(true);
            _elements.stimA.image.sprite = _config.itemConfig.image;
            _elements.stimA.outline.color = _config.itemConfig.outlineColor;

            // DelayTimer cancels any delay already running on the shared timer before this one
            // starts.
            await DelayTimer().StartDelay(_config.itemConfig.stimDisplayTime);
            
            Debug.Log("should have cancelled?\n");
            HideStims();

            return true;
        }

        void HideStims()
        {
            if (_skipNextHide) // the problem is that timeouts are supposed to interrupt normal behaviors
            {
                _skipNextHide = false;
                return;
            }

            _skipNextHide = false;

            _elements.stimA.image?.gameObject.SetActive(false);
            _elements.stimA.outline?.gameObject.SetActive(false);
        }

        private void ShowX(bool show)
        {
            _elements.stimA.x.gameObject.SetActive(show);
        }
        #endregion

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
        Action<ITaskTrialFeedback> _timeoutFeedbackDone;

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            Debug.Log("present feedback\n");
            // The flag is set before anything else runs, so the first HideStims after feedback
            // starts only clears it and leaves the picture in place.
            _skipNextHide = true;
            _feedbackDone = done;
            CancelDelayTimer();
            MuriHubFeedbackProperties feedbackProperties = properties as MuriHubFeedbackProperties;
            // Timeout feedback is asynchronous, while normal feedback completes within this call.
            if (feedbackProperties.isTimeout)
            {
                DoTimeoutFeedback(feedbackProperties);
            }
            else
            {
                DoNormalFeedback(feedbackProperties);
            }
        }

        private void DoNormalFeedback(MuriHubFeedbackProperties feedbackProperties)
        {
            // The flag set in PresentTrialFeedback is still on, so this call only clears it. The X
            // is then hidden and the callback runs immediately.
            HideStims();
            ShowX(false);
            FeedbackDone();
        }

        private async UniTaskVoid DoTimeoutFeedback(MuriHubFeedbackProperties feedbackProperties)
        {
            // Called while _skipNextHide is set, so this call only clears the flag and leaves the
            // picture visible.
            HideStims();
            ShowX(true);
            _elements.stimA.x.color = Color.red;
            // Uses the same shared timer as the stimulus delay, which DelayTimer cancels first.
            await DelayTimer().StartDelay(0.5f);
            FeedbackDone();
        }

        private void FeedbackDone()
        {
            // The callback is taken and cleared before it runs, so each PresentTrialFeedback ends
            // in at most one call.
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
