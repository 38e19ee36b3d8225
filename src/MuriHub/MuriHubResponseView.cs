/*
 * Shows two labelled response buttons for the current trial and reports the tap to the base
 * response view, with index 0 for the first button and 1 for the second. The labels come from the
 * per-trial item config, which must be set before DoPresent runs. Trial feedback only hides the
 * buttons and then calls back at once.
 */
namespace MuriHub
{
    using System;
    using Cysharp.Threading.Tasks;
    using TaskPattern;
    using NewMuriHub;

    /// <summary>
    /// <c>MuriHubResponseView</c> subclasses <c>GeneralTaskResponseView</c> to provide
    /// a task specific response view. Adopts the methods implemented by 
    /// <c>ITaskTrialFeedback</c> and <c>ITaskView</c>.
    /// </summary>
    public class MuriHubResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IMuriHubResponderSource
    {
        private CoreTP.CoreTimer _delayTimer;
        private Action<ITaskTrialFeedback> _feedbackDone;

        private MuriHubResponseViewElements _elements => Elements as MuriHubResponseViewElements;
        private MuriHubResponseViewConfig _config => Config as MuriHubResponseViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowButtons(true);

            // When correctResponse is 0, both labels are the NA label. Otherwise A reads non_match
            // and B reads match, which fits the evaluator's rule of index + 1: A gives 1 and B
            // gives 2.
            _elements.itemA.buttonLabel.text = _config.itemConfig.choiceA;
            _elements.itemB.buttonLabel.text = _config.itemConfig.choiceB;

            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps each button at a single listener, even if AddListeners runs
            // more than once.
            RemoveListeners();
            _elements.itemA.button.onClick.AddListener(() => TappedButton(0));
            _elements.itemB.button.onClick.AddListener(() => TappedButton(1));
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
            UnityEngine.Debug.Log($"[MuriHubResponseView] TappedButton: {index}\n");
            base.TappedButton(index);
        }

        public bool IsAStarterExample() => true;

        private CoreTP.CoreTimer DelayTimer()
        {
            // Reuses one timer and cancels any pending delay before handing it out.
            _delayTimer?.Cancel();
            if (_delayTimer == null) _delayTimer = new CoreTP.CoreTimer();
            return _delayTimer;
        }

        private void CancelDelayTimer() => _delayTimer?.Cancel();

        // stuff for ITaskTrialFeedback...

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _feedbackDone = done;
            // This is a direct cast, so properties of any other type throw an
            // InvalidCastException.
            DoNormalFeedback((MuriHubFeedbackProperties)properties);
        }

        private async UniTaskVoid DoNormalFeedback(MuriHubFeedbackProperties properties)
        {
            ShowButtons(false);
            FeedbackDone();
        }

        // notify observers
        private void FeedbackDone()
        {
            // The callback is cleared before it is invoked, so each stored callback fires at most
            // once.
            Action<ITaskTrialFeedback> done = _feedbackDone;
            _feedbackDone = null;
            done?.Invoke(this);
        }
    }
}
