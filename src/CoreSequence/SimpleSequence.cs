using System;
using System.Collections.Generic;
using TaskPattern;

namespace CoreSequence
{
    /// <summary>
    /// A sequence built step by step (fluent Add calls) that runs its steps one after another. Its
    /// events (show, hide, named events, yields, response requests) go to every view added with
    /// AddEventHandler, whenever in the chain it was added.
    /// </summary>
    public class SimpleSequence : ITrialSequence
    {
        private readonly List<ISequenceStep> _steps = new List<ISequenceStep>();
        private readonly List<GeneralTaskView> _eventHandlers = new List<GeneralTaskView>();

        private SequenceContext _context;
        private Action<ITrialSequence> _done;
        private ISequenceStep _current;
        private int _index;
        private int _runId;

        public SimpleSequence(string id)
        {
            Id = id;
        }

        public string Id { get; }
        public bool IsRunning { get; private set; }

        #region Building
        /// <summary>
        /// Adds a view that receives the sequence's events; null is ignored.
        /// </summary>
        public SimpleSequence AddEventHandler(GeneralTaskView handler)
        {
            if (handler != null && !_eventHandlers.Contains(handler))
            {
                _eventHandlers.Add(handler);
            }
            return this;
        }

        public SimpleSequence AddStep(ISequenceStep step)
        {
            _steps.Add(step);
            return this;
        }

        /// <summary>
        /// The views show the element <paramref name="key"/> (ShowElement).
        /// </summary>
        public SimpleSequence AddShow(string key, object content = null)
        {
            return AddStep(new ViewCallStep(view => view.ShowElement(key, content)));
        }

        /// <summary>
        /// The views hide the element <paramref name="key"/> (HideElement).
        /// </summary>
        public SimpleSequence AddHide(string key)
        {
            return AddStep(new ViewCallStep(view => view.HideElement(key)));
        }

        /// <summary>
        /// The views receive the event <paramref name="id"/> (HandleSequenceEvent).
        /// </summary>
        public SimpleSequence AddEvent(string id)
        {
            return AddStep(new ViewCallStep(view => view.HandleSequenceEvent(new SequenceEvent(id))));
        }

        public SimpleSequence AddWaitSeconds(double seconds)
        {
            return AddStep(BasicWaitStep.FromSeconds(seconds));
        }

        /// <summary>
        /// Waits until <paramref name="step"/> (usually in another sequence) has finished.
        /// </summary>
        public SimpleSequence AddWaitFor(ISequenceStep step)
        {
            return AddStep(new WaitUntilFinishedStep(step));
        }

        /// <summary>
        /// Waits until <paramref name="step"/> has finished or <paramref name="seconds"/> have
        /// passed, whichever comes first.
        /// </summary>
        public SimpleSequence AddWaitForWithTimeOutSeconds(ISequenceStep step, double seconds)
        {
            return AddStep(new WhenAnyStep(BasicWaitStep.FromSeconds(seconds), new WaitUntilFinishedStep(step)));
        }

        public SimpleSequence AddYield(string key, int continuesNeeded = 1)
        {
            return AddStep(new YieldStep(key, continuesNeeded));
        }

        public SimpleSequence AddYield(YieldStep step)
        {
            return AddStep(step);
        }

        /// <summary>
        /// Ends the trial when reached.
        /// </summary>
        public SimpleSequence AddEnd()
        {
            return AddStep(new EndStep());
        }

        /// <summary>
        /// Aborts the task with <paramref name="reason"/> when reached.
        /// </summary>
        public SimpleSequence AddAbort(string reason)
        {
            return AddStep(new AbortStep(reason));
        }
        #endregion

        #region Running
        public void Run(GeneralTrialSequenceController controller, Action<ITrialSequence> done)
        {
            Cancel();
            _context = new SequenceContext(_eventHandlers, controller);
            _done = done;
            _index = 0;
            IsRunning = true;
            Advance(++_runId);
        }

        public void Cancel()
        {
            if (!IsRunning)
            {
                return;
            }

            IsRunning = false;
            _runId++;
            _done = null;
            ISequenceStep current = _current;
            _current = null;
            if (current != null)
            {
                current.Finished -= StepFinished;
                current.Cancel();
            }
        }

        /// <summary>
        /// Begins steps until one has to wait; steps that finish at once are passed in a loop.
        /// Stops when the run was cancelled meanwhile (e.g. by an end step).
        /// </summary>
        private void Advance(int runId)
        {
            while (runId == _runId && IsRunning)
            {
                if (_index >= _steps.Count)
                {
                    IsRunning = false;
                    _current = null;
                    Action<ITrialSequence> done = _done;
                    _done = null;
                    done?.Invoke(this);
                    return;
                }

                ISequenceStep step = _steps[_index++];
                _current = step;
                step.Begin(_context);
                if (!step.IsFinished)
                {
                    if (runId == _runId && step.IsRunning)
                    {
                        step.Finished += StepFinished;
                    }
                    return;
                }
            }
        }

        private void StepFinished(ISequenceStep step)
        {
            step.Finished -= StepFinished;
            if (step == _current && IsRunning)
            {
                Advance(_runId);
            }
        }
        #endregion
    }
}
