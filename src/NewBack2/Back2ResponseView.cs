using System;
using BGC.Utility;
using CoreTP;
using Cysharp.Threading.Tasks;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    /// <summary>
    /// Shows the two answer buttons with the trial's labels ("NA" on both for a trial that needs no
    /// answer): A answers 0 (non-match), B answers 1 (match). It keeps the trial's answer time
    /// (responseTimeOutTime from when the buttons appear) and reports the timeout to the responder
    /// when no button was tapped by then. It stamps when the buttons appear and when one is tapped
    /// (Epoch milliseconds and real-time seconds) as the responder's timing source.
    /// </summary>
    public class Back2ResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IBack2ResponderSource
    {
        private readonly CoreTimer _timer = new CoreTimer();
        private int _waitId;
        private double _responseStartTime;
        private double _responseStartTimeHW;
        private double _responseTime;
        private double _responseTimeHW;

        private Back2ResponseViewElements _elements => Elements as Back2ResponseViewElements;
        private Back2ViewConfig _config => Config as Back2ViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowButtons(true);
            _elements.itemA.buttonLabel.text = _config.itemConfig.choiceA;
            _elements.itemB.buttonLabel.text = _config.itemConfig.choiceB;

            _responseStartTime = Epoch.Time;
            _responseStartTimeHW = Time.realtimeSinceStartupAsDouble;
            _responseTime = -1;
            _responseTimeHW = -1;
            WaitForTimeout(StopWaiting(), _config.itemConfig.responseTimeOutTime).Forget();
            return false;
        }

        protected override bool DoDismiss()
        {
            StopWaiting();
            ShowButtons(false);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            // Cleared first, so a view presented again does not report a tap twice.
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

        private async UniTaskVoid WaitForTimeout(int waitId, float seconds)
        {
            await _timer.StartDelay(seconds);
            if (waitId == _waitId)
            {
                ResponseTimedOut();
            }
        }

        /// <summary>
        /// Stops the running answer time and returns the id of the next one.
        /// </summary>
        private int StopWaiting()
        {
            int nextWaitId = ++_waitId;
            _timer.Cancel();
            return nextWaitId;
        }

        protected override void TappedButton(int index)
        {
            Debug.Log(string.Format("[Back2ResponseView] TappedButton: {0}\n", index));
            StopWaiting();
            _responseTime = Epoch.Time;
            _responseTimeHW = Time.realtimeSinceStartupAsDouble;
            base.TappedButton(index);
        }

        public double GetResponseTime()
        {
            return _responseTime;
        }

        public double GetResponseStartTime()
        {
            return _responseStartTime;
        }

        public double GetResponseTimeHW()
        {
            return _responseTimeHW;
        }

        public double GetResponseStartTimeHW()
        {
            return _responseStartTimeHW;
        }

        /// <summary>
        /// Hides the buttons and finishes at once.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            StopWaiting();
            ShowButtons(false);
            done?.Invoke(this);
        }
    }
}
