using System;
using System.Collections;
using CoreSequence;
using UnityEngine;

namespace TaskPattern
{
    /// <summary>
    /// Base of every view. Present runs PreparePresent, AddListeners and DoPresent; Dismiss runs
    /// RemoveListeners and DoDismiss. DoPresent and DoDismiss return true when the view will call
    /// PresentDone or DismissDone itself later, false when it is done at once. The sequence hooks
    /// (ShowElement, HideElement, HandleSequenceEvent, OnSequenceYielded, OnSequenceResponseNeeded)
    /// are called by trial sequences and do nothing unless overridden.
    /// </summary>
    public class GeneralTaskView : ITaskView
    {
        private Action<ITaskView> _presentDone;
        private Action<ITaskView> _dismissDone;
        private bool _isPresented;

        public ITaskViewElements Elements { get; private set; }
        public ITaskViewConfig Config { get; private set; }

        /// <summary>
        /// Called with this view when it reports an event, such as a finished response; set by
        /// whoever listens (a responder for a response view).
        /// </summary>
        public Action<ITaskView> ViewEventHandler { get; set; }


        public void SetElements(ITaskViewElements elements)
        {
            Elements = elements;
        }

        public void SetConfig(ITaskViewConfig config)
        {
            Config = config;
        }

        /// <summary>
        /// Presents the view; may be called again while presented, for the next trial.
        /// </summary>
        public void Present(Action<ITaskView> done)
        {
            _presentDone = done;
            _isPresented = true;
            WillPresent();
            PreparePresent();
            AddListeners();
            if (!DoPresent())
            {
                PresentDone();
            }
        }

        /// <summary>
        /// Dismisses the view; a view that is not presented calls back at once.
        /// </summary>
        public void Dismiss(Action<ITaskView> done)
        {
            if (!_isPresented)
            {
                done?.Invoke(this);
                return;
            }

            _dismissDone = done;
            _isPresented = false;
            RemoveListeners();
            WillDismiss();
            if (!DoDismiss())
            {
                DismissDone();
            }
        }

        protected virtual void PreparePresent()
        {
        }

        protected virtual bool DoPresent()
        {
            return false;
        }

        protected virtual bool DoDismiss()
        {
            return false;
        }

        protected virtual void AddListeners()
        {
        }

        protected virtual void RemoveListeners()
        {
        }

        /// <summary>
        /// Reports that presenting has finished; only the first call after Present calls back.
        /// </summary>
        protected void PresentDone()
        {
            Action<ITaskView> done = _presentDone;
            _presentDone = null;
            done?.Invoke(this);
        }

        /// <summary>
        /// Reports that dismissing has finished; only the first call after Dismiss calls back.
        /// </summary>
        protected void DismissDone()
        {
            Action<ITaskView> done = _dismissDone;
            _dismissDone = null;
            done?.Invoke(this);
        }

        /// <summary>
        /// Runs <paramref name="action"/> after <paramref name="seconds"/> of game time.
        /// </summary>
        protected void RunAfterDelay(float seconds, Action action)
        {
            TaskPatternCoroutineHost.Run(WaitThenRun(seconds, action));
        }

        private static IEnumerator WaitThenRun(float seconds, Action action)
        {
            if (seconds > 0)
            {
                yield return new WaitForSeconds(seconds);
            }
            action?.Invoke();
        }

        private protected virtual void WillPresent()
        {
        }

        private protected virtual void WillDismiss()
        {
        }

        #region Trial sequences
        public virtual void ShowElement(string key, object content = null)
        {
        }

        public virtual void HideElement(string key)
        {
        }

        public virtual void HandleSequenceEvent(ISequenceEvent e)
        {
        }

        public virtual void OnSequenceYielded(string key, ISequenceContinueHandle continueHandle)
        {
        }

        public virtual void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
        }

        /// <summary>
        /// Splits an event id into its name and trailing number: "tap3" gives "tap" and 3; an id
        /// without a trailing number gives the whole id and -1.
        /// </summary>
        public static void ParseSequentialId(string id, out string name, out int number)
        {
            id = id ?? "";
            int digitsStart = id.Length;
            while (digitsStart > 0 && char.IsDigit(id[digitsStart - 1]))
            {
                digitsStart--;
            }

            name = id.Substring(0, digitsStart);
            if (digitsStart == id.Length || !int.TryParse(id.Substring(digitsStart), out number))
            {
                number = -1;
            }
        }
        #endregion
    }
}
