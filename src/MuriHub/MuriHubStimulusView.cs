/*
 * Shows one trial stimulus, a sprite inside an outline coloured by the trial's cue, for the
 * configured display time, then replaces it with an x mark. It also reacts to trial feedback.
 * DoPresent starts an async sequence that awaits the shared delay timer, and PresentTrialFeedback
 * cancels that same timer. On a normal result feedback finishes at once. On a timeout it turns the
 * x red for half a second before signalling done. Presentation and feedback share _delayTimer,
 * _skipNextHide and _feedbackDone, so the order in which they run decides what stays visible.
 */
namespace MuriHub
{
    using System;
    using Cysharp.Threading.Tasks;
    using TaskPattern;
    using UnityEngine;

    /// <summary>
    /// <c>MuriHubStimulusView</c> subclasses <c>GeneralTaskView</c> to
    /// provide a task specific stimulus view.
    /// Adopts the methods implemented by <c>ITaskTrialFeedback</c>.
    /// Uses a <c>CoreTimer</c> instance to handle the timed delay of 
    /// presenting the stimulus display sequence.
    /// </summary>
    public class MuriHubStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        private CoreTP.CoreTimer _sequenceTimer;
        private CoreTP.CoreTimer _delayTimer;

        /// <summary>
        /// When this is true, the next HideStims call clears it and returns without hiding
        /// anything. Only PresentTrialFeedback sets it.
        /// </summary>
        private bool _skipNextHide;

        private Action<ITaskTrialFeedback> _feedbackDone;
        private Action<ITaskTrialFeedback> _timeoutFeedbackDone;

        private MuriHubStimulusViewElements _elements => Elements as MuriHubStimulusViewElements;
        private MuriHubStimulusViewConfig _config => Config as MuriHubStimulusViewConfig;

        protected override bool DoPresent()
        {

            Debug.Log("[MuriHubStimulusView] DoPresent\n");
            _elements.container.gameObject.SetActive(true);
            // Clears any delay left pending from earlier feedback before the new sequence reuses
            // the timer.
            CancelDelayTimer(); // cancel pending feedback timer
            // This is not awaited, so the sequence keeps running after DoPresent returns.
            StartPresentationSequence();

            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private async UniTaskVoid StartPresentationSequence()
        {
            ShowX(false);
            await ShowStims();
            ShowX(true);
            // Once the stimulus is hidden the x shows in black; timeout feedback later recolours
            // it red.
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
            // For example, the default stimDisplayTime of 2 keeps the image and outline up for two
            // seconds before HideStims runs.
            await DelayTimer().StartDelay(_config.itemConfig.stimDisplayTime);
            Debug.Log("should have cancelled?\n");
            HideStims();
            return true;
        }

        private void HideStims()
        {
            // If the flag is set, the image and outline are left as they are.
            if (_skipNextHide) { _skipNextHide = false; return; }
            _skipNextHide = false;
            _elements.stimA.image?.gameObject.SetActive(false);
            _elements.stimA.outline?.gameObject.SetActive(false);
        }

        private void ShowX(bool show) => _elements.stimA.x.gameObject.SetActive(show);

        private CoreTP.CoreTimer DelayTimer()
        {
            // Cancels any delay still pending on the single shared timer before returning it, so a
            // new delay replaces the old one.
            _delayTimer?.Cancel();
            if (_delayTimer == null) _delayTimer = new CoreTP.CoreTimer();
            return _delayTimer;
        }
        private void CancelDelayTimer() => _delayTimer?.Cancel();


        // stuff for ITaskTrialFeedback...

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            Debug.Log("present feedback\n");
            // The HideStims call inside DoNormalFeedback or DoTimeoutFeedback below consumes this
            // flag.
            _skipNextHide = true;
            _feedbackDone = done;
            CancelDelayTimer(); // cancel pending feedback timer

            MuriHubFeedbackProperties muriHubProperties = properties as MuriHubFeedbackProperties;

            // A timed-out trial gets the red x and the delay; every other result finishes
            // immediately.
            if (muriHubProperties.isTimeout)
            {
                DoTimeoutFeedback(muriHubProperties);
                return;
            }

            DoNormalFeedback(muriHubProperties);
        }

        private void DoNormalFeedback(MuriHubFeedbackProperties feedbackProperties)
        {
            HideStims();
            ShowX(false);
            FeedbackDone();
        }

        private async UniTaskVoid DoTimeoutFeedback(MuriHubFeedbackProperties feedbackProperties)
        {
            HideStims();
            ShowX(true);
            _elements.stimA.x.color = Color.red;
            // The red x stays for half a second before done is invoked.
            await DelayTimer().StartDelay(0.5f);
            FeedbackDone();
        }



        // notify observers
        private void FeedbackDone()
        {
            // The callback is cleared before it is invoked, so each stored callback runs at most
            // once.
            Action<ITaskTrialFeedback> done = _feedbackDone;
            _feedbackDone = null;
            done?.Invoke(this);
        }
    }
}
