using System;
using System.Collections;
using UnityEngine;

namespace TaskPattern
{
    /// <summary>
    /// Waits for the response view's answer, or for the timeout when CanTimeout is true or when the
    /// view reports one (GeneralTaskResponseView.ResponseTimedOut), and reports its output once.
    /// _startTime and _elapsedTime are seconds of game time; _noResponseTimeout is true when the
    /// trial ended by timeout. DoFinishBegin runs after the responder listens and
    /// starts the timeout; subclasses call base first, then may tell the view it can take answers.
    /// </summary>
    public class GeneralTaskResponder
    {
        private Action<ITaskResponderOutput> _done;
        private Coroutine _timeoutRoutine;
        private bool _listening;

        protected double _startTime;
        protected double _elapsedTime;
        protected bool _noResponseTimeout;

        public GeneralTaskResponderConfig Config { get; private set; }

        /// <summary>
        /// The response view being listened to.
        /// </summary>
        protected ITaskView TaskView { get; private set; }

        public void Configure(GeneralTaskResponderConfig config)
        {
            Config = config;
        }

        /// <summary>
        /// Starts listening to <paramref name="taskView"/>; <paramref name="done"/> gets the output of
        /// the first answer or of the timeout.
        /// </summary>
        public void Begin(ITaskView taskView, Action<ITaskResponderOutput> done)
        {
            StopListening();

            TaskView = taskView;
            _done = done;
            _startTime = Time.timeAsDouble;
            _elapsedTime = 0;
            _noResponseTimeout = false;
            _listening = true;

            if (taskView is GeneralTaskView view)
            {
                view.ViewEventHandler = ViewEvent;
            }

            if (taskView is GeneralTaskResponseView responseView)
            {
                responseView.TimeoutHandler = ViewTimedOut;
            }

            DoFinishBegin();
        }

        /// <summary>
        /// Stops listening without reporting.
        /// </summary>
        public void Cancel()
        {
            StopListening();
            _done = null;
        }

        protected virtual bool CanTimeout()
        {
            return false;
        }

        /// <summary>
        /// The config's trial timeout, or 15 seconds without one.
        /// </summary>
        protected virtual float TimeoutDurationInSeconds()
        {
            return Config?.timingConfig != null ? Config.timingConfig.trialTimeoutTime : 15f;
        }

        protected virtual void DoFinishBegin()
        {
            if (_listening && CanTimeout())
            {
                _timeoutRoutine = TaskPatternCoroutineHost.Run(WaitForTimeout(TimeoutDurationInSeconds()));
            }
        }

        /// <summary>
        /// Called on timeout, after listening has stopped and before the output is built.
        /// </summary>
        protected virtual void OnTimeout()
        {
        }

        protected virtual ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            return ConstructBaseOutput<GeneralTaskResponderOutput>(sender);
        }

        /// <summary>
        /// A new output of type <typeparamref name="T"/> with the start and elapsed times filled in.
        /// </summary>
        protected T ConstructBaseOutput<T>(ITaskView sender) where T : GeneralTaskResponderOutput, new()
        {
            return new T
            {
                startTime = _startTime,
                elapsedTime = _elapsedTime
            };
        }

        private IEnumerator WaitForTimeout(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            _timeoutRoutine = null;
            TimedOut();
        }

        private void ViewEvent(ITaskView sender)
        {
            if (!_listening)
            {
                return;
            }

            StopListening();
            _elapsedTime = Time.timeAsDouble - _startTime;
            _noResponseTimeout = false;
            Finish(ConstructOutput(sender));
        }

        private void ViewTimedOut(ITaskView sender)
        {
            TimedOut();
        }

        private void TimedOut()
        {
            if (!_listening)
            {
                return;
            }

            StopListening();
            _elapsedTime = Time.timeAsDouble - _startTime;
            _noResponseTimeout = true;
            OnTimeout();
            Finish(ConstructOutput(TaskView));
        }

        private void StopListening()
        {
            _listening = false;
            TaskPatternCoroutineHost.Stop(_timeoutRoutine);
            _timeoutRoutine = null;

            // Only the handler this responder set is removed.
            if (TaskView is GeneralTaskView view && view.ViewEventHandler == (Action<ITaskView>)ViewEvent)
            {
                view.ViewEventHandler = null;
            }

            if (TaskView is GeneralTaskResponseView responseView && responseView.TimeoutHandler == (Action<ITaskView>)ViewTimedOut)
            {
                responseView.TimeoutHandler = null;
            }
        }

        private void Finish(ITaskResponderOutput output)
        {
            Action<ITaskResponderOutput> done = _done;
            _done = null;
            done?.Invoke(output);
        }
    }
}
