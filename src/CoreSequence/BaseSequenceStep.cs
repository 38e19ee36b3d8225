using System;
using System.Collections;
using TaskPattern;
using UnityEngine;

namespace CoreSequence
{
    /// <summary>
    /// Base of the steps: keeps the running/finished state, raises Finished once per run, and runs
    /// the step's timer (game time, on the player loop), which Cancel and Finish stop.
    /// </summary>
    public abstract class BaseSequenceStep : ISequenceStep
    {
        private Coroutine _timer;
        private int _runId;

        public bool IsRunning { get; private set; }
        public bool IsFinished { get; private set; }

        public event Action<ISequenceStep> Finished;

        /// <summary>
        /// The context of the current (or last) run.
        /// </summary>
        protected SequenceContext Context { get; private set; }

        public void Begin(SequenceContext context)
        {
            StopTimer();
            _runId++;
            Context = context;
            IsFinished = false;
            IsRunning = true;
            OnBegin();
        }

        public void Cancel()
        {
            if (!IsRunning)
            {
                return;
            }

            IsRunning = false;
            StopTimer();
            OnEnd();
        }

        /// <summary>
        /// Starts the step's work; call Finish when it is done.
        /// </summary>
        protected abstract void OnBegin();

        /// <summary>
        /// Called when the run ends, finished or cancelled, to let go of what OnBegin took up.
        /// </summary>
        protected virtual void OnEnd()
        {
        }

        /// <summary>
        /// Ends the current run and raises Finished; ignored when the step is not running.
        /// </summary>
        protected void Finish()
        {
            if (!IsRunning)
            {
                return;
            }

            IsRunning = false;
            IsFinished = true;
            StopTimer();
            OnEnd();
            Finished?.Invoke(this);
        }

        /// <summary>
        /// Runs <paramref name="elapsed"/> after <paramref name="seconds"/> of game time, unless the
        /// run ends first; no wait (at once) for zero or less.
        /// </summary>
        protected void StartTimer(double seconds, Action elapsed)
        {
            StopTimer();
            if (seconds <= 0)
            {
                elapsed();
                return;
            }

            _timer = TaskPatternCoroutineHost.Run(WaitThenRun(seconds, elapsed, _runId));
        }

        private IEnumerator WaitThenRun(double seconds, Action elapsed, int runId)
        {
            yield return new WaitForSeconds((float)seconds);
            _timer = null;
            if (runId == _runId && IsRunning)
            {
                elapsed();
            }
        }

        private void StopTimer()
        {
            if (_timer != null)
            {
                TaskPatternCoroutineHost.Stop(_timer);
                _timer = null;
            }
        }
    }
}
