using System;

namespace TaskPattern
{
    /// <summary>
    /// Base of response views. A tap (TappedButton) records the chosen index and reports the response
    /// through ViewEventHandler to the listening responder. Keyboard listeners are added once the
    /// responder has started (ResponderFinishedStartup) and removed on Dismiss. RequestAbort passes
    /// an abort to the running trial.
    /// </summary>
    public class GeneralTaskResponseView : GeneralTaskView
    {
        private bool _keyboardListenersAdded;

        /// <summary>
        /// Index of the chosen button or key in the current trial, -1 until one is chosen.
        /// </summary>
        protected int _selectedButtonNum = -1;

        /// <summary>
        /// Set by the running trial to receive abort requests.
        /// </summary>
        internal Action<AbortRequest> AbortRequestHandler { get; set; }

        /// <summary>
        /// Set by the listening responder to receive a timeout the view reports itself
        /// (ResponseTimedOut).
        /// </summary>
        internal Action<ITaskView> TimeoutHandler { get; set; }

        /// <summary>
        /// Called by the responder once it listens; turns on keyboard answers.
        /// </summary>
        public void ResponderFinishedStartup()
        {
            _keyboardListenersAdded = true;
            AddKeyboardListeners();
        }

        /// <summary>
        /// The answer of the current trial.
        /// </summary>
        public virtual ITaskResponseOutput ConstructResponseOutput()
        {
            return new GeneralTaskResponseOutput
            {
                SelectedInt = _selectedButtonNum
            };
        }

        /// <summary>
        /// Records the chosen index and reports the response.
        /// </summary>
        protected virtual void TappedButton(int index)
        {
            _selectedButtonNum = index;
            ResponseDone();
        }

        /// <summary>
        /// Reports the response to whoever listens; ignored when nobody does.
        /// </summary>
        protected void ResponseDone()
        {
            ViewEventHandler?.Invoke(this);
        }

        /// <summary>
        /// Reports that the view's own answer time ran out, for responders that leave the timeout to
        /// their view: the responder ends the trial as timed out. Ignored when nobody listens.
        /// </summary>
        protected void ResponseTimedOut()
        {
            TimeoutHandler?.Invoke(this);
        }

        protected virtual void AddKeyboardListeners()
        {
        }

        protected virtual void RemoveKeyboardListeners()
        {
        }

        /// <summary>
        /// Asks the running trial to abort the task; ignored when no trial runs.
        /// </summary>
        protected void RequestAbort(AbortRequest request)
        {
            AbortRequestHandler?.Invoke(request);
        }

        private protected override void WillPresent()
        {
            _selectedButtonNum = -1;
        }

        private protected override void WillDismiss()
        {
            if (_keyboardListenersAdded)
            {
                _keyboardListenersAdded = false;
                RemoveKeyboardListeners();
            }
        }
    }
}
