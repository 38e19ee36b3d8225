using System;
using System.Collections.Generic;
using TaskPattern;

namespace CoreSequence
{
    /// <summary>
    /// Runs a trial as sequences: for each run it takes the trial config and the two views, builds
    /// the sequences (BuildSequences), starts them side by side, and when all have finished, or an
    /// end step is reached, hands back ConstructOutput. An abort step stops the trial and asks the
    /// task to abort through the response view's abort handler.
    /// </summary>
    public abstract class GeneralTrialSequenceController : ITrialSequenceRunner
    {
        protected ITaskTrialConfig trialConfig;
        protected GeneralTaskView stimulusView;
        protected GeneralTaskResponseView responseView;

        private List<ITrialSequence> _sequences = new List<ITrialSequence>();
        private Action<ITrialSequenceOutput> _done;
        private int _unfinished;
        private int _runId;

        /// <summary>
        /// The sequences of one trial; called at the start of every run, after trialConfig,
        /// stimulusView and responseView are set.
        /// </summary>
        protected abstract List<ITrialSequence> BuildSequences();

        /// <summary>
        /// The output of the finished trial, read from the steps built in BuildSequences.
        /// </summary>
        protected abstract ITrialSequenceOutput ConstructOutput();

        /// <summary>
        /// The sequences built for the current trial.
        /// </summary>
        protected IReadOnlyList<ITrialSequence> Sequences => _sequences;

        /// <summary>
        /// True from RunSequences until the trial ends, aborts or is cancelled.
        /// </summary>
        protected bool IsTrialRunning => _done != null;

        public void RunSequences(ITaskTrialConfig trialConfig, GeneralTaskView stimulusView, GeneralTaskResponseView responseView, Action<ITrialSequenceOutput> done)
        {
            CancelSequences();
            int runId = ++_runId;
            this.trialConfig = trialConfig;
            this.stimulusView = stimulusView;
            this.responseView = responseView;
            _done = done;
            _sequences = BuildSequences() ?? new List<ITrialSequence>();
            if (runId == _runId && IsTrialRunning)
            {
                StartSequences();
            }
        }

        public void CancelSequences()
        {
            _done = null;
            StopAll();
        }

        /// <summary>
        /// Starts every sequence; the trial ends when all have finished (at once when there are
        /// none). The tutorial controller starts none and waits to be told which to run.
        /// </summary>
        protected virtual void StartSequences()
        {
            int runId = _runId;
            List<ITrialSequence> sequences = new List<ITrialSequence>(_sequences);
            _unfinished = sequences.Count;
            if (_unfinished == 0)
            {
                EndTrial();
                return;
            }

            foreach (ITrialSequence sequence in sequences)
            {
                if (runId != _runId || !IsTrialRunning)
                {
                    return;
                }
                sequence.Run(this, _ =>
                {
                    if (runId == _runId && --_unfinished == 0)
                    {
                        EndTrial();
                    }
                });
            }
        }

        /// <summary>
        /// Called when the trial has stopped (ended, aborted or cancelled).
        /// </summary>
        protected virtual void TrialStopped()
        {
        }

        /// <summary>
        /// Ends the trial with ConstructOutput; ignored when no trial runs.
        /// </summary>
        internal void EndTrial()
        {
            if (!IsTrialRunning)
            {
                return;
            }

            ITrialSequenceOutput output = ConstructOutput();
            Action<ITrialSequenceOutput> done = _done;
            _done = null;
            StopAll();
            done(output);
        }

        /// <summary>
        /// Stops the trial without output and passes an immediate abort to the running task.
        /// </summary>
        internal void AbortTask(string reason)
        {
            if (!IsTrialRunning)
            {
                return;
            }

            _done = null;
            StopAll();
            Action<AbortRequest> abort = responseView?.AbortRequestHandler;
            if (abort == null)
            {
                UnityEngine.Debug.LogWarning($"{GetType().Name}: abort \"{reason}\" has no task to go to.");
                return;
            }
            abort(new AbortRequest
            {
                requestType = AbortRequestType.Immediately,
                reason = reason
            });
        }

        private void StopAll()
        {
            _runId++;
            foreach (ITrialSequence sequence in _sequences.ToArray())
            {
                sequence.Cancel();
            }
            TrialStopped();
        }
    }
}
