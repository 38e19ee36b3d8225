using System;
using CoreSequence;

namespace TaskPattern
{
    /// <summary>
    /// One trial: presents the stimulus view, then the response view, then either starts the
    /// responder (answer or timeout) or hands both views to a sequence runner. The answer becomes the
    /// trial output (ConstructTrialOutput); if IsTrialDone is false the trial goes on in ContinueTrial,
    /// which must end with RunFinished. Views stay presented between trials and are dismissed when the
    /// task ends; until then an abort requested by the response view goes to the task.
    /// </summary>
    public class GeneralTaskTrial : ITaskTrial
    {
        private GeneralTaskView _stimulusView;
        private GeneralTaskResponseView _responseView;
        private GeneralTaskResponder _responder;
        private ITrialSequenceRunner _sequenceRunner;

        private Action<ITaskTrialOutput> _runDone;
        private Action<AbortRequest> _abort;
        private int _runId;

        /// <summary>
        /// Output of the current run, built when the response (or sequence) has finished.
        /// </summary>
        protected ITaskTrialOutput _trialOutput;

        protected ITaskTrialConfig Config { get; private set; }

        public void SetStimulusView(GeneralTaskView stimulusView)
        {
            _stimulusView = stimulusView;
        }

        public void SetResponseView(GeneralTaskResponseView responseView)
        {
            _responseView = responseView;
        }

        public void SetResponder(GeneralTaskResponder responder)
        {
            _responder = responder;
        }

        public void SetSequenceRunner(ITrialSequenceRunner sequenceRunner)
        {
            _sequenceRunner = sequenceRunner;
        }

        public void Configure(ITaskTrialConfig config)
        {
            Config = config;
        }

        public ITaskView StimulusView()
        {
            return _stimulusView;
        }

        public ITaskView ResponseView()
        {
            return _responseView;
        }

        public void Run(Action<ITaskTrialOutput> done, Action<AbortRequest> abort)
        {
            int runId = ++_runId;
            _runDone = done;
            _abort = abort;
            _trialOutput = null;

            if (_responseView != null)
            {
                _responseView.AbortRequestHandler = RequestAbort;
            }

            PresentView(_stimulusView, runId, () => PresentView(_responseView, runId, () => CollectResponse(runId)));
        }

        public void Cancel()
        {
            _runId++;
            _runDone = null;
            _abort = null;
            _responder?.Cancel();
            _sequenceRunner?.CancelSequences();
        }

        public void DismissViews(Action done)
        {
            _abort = null;
            if (_responseView != null)
            {
                _responseView.AbortRequestHandler = null;
            }

            DismissView(_stimulusView, () => DismissView(_responseView, done));
        }

        /// <summary>
        /// False keeps the trial going after the response: ContinueTrial runs instead of finishing.
        /// </summary>
        protected virtual bool IsTrialDone()
        {
            return true;
        }

        protected virtual void ContinueTrial()
        {
            RunFinished(_trialOutput);
        }

        protected virtual ITaskTrialOutput ConstructTrialOutput(ITaskResponseOutput responseOutput)
        {
            return new GeneralTaskTrialOutput
            {
                responseOutput = responseOutput
            };
        }

        /// <summary>
        /// Ends the run with <paramref name="trialOutput"/>; later calls in the same run are ignored.
        /// </summary>
        protected void RunFinished(ITaskTrialOutput trialOutput)
        {
            Action<ITaskTrialOutput> done = _runDone;
            _runDone = null;
            done?.Invoke(trialOutput);
        }

        private void PresentView(GeneralTaskView view, int runId, Action next)
        {
            if (view == null)
            {
                next();
                return;
            }

            view.Present(_ =>
            {
                if (runId == _runId)
                {
                    next();
                }
            });
        }

        private static void DismissView(GeneralTaskView view, Action next)
        {
            if (view == null)
            {
                next?.Invoke();
                return;
            }

            view.Dismiss(_ => next?.Invoke());
        }

        private void CollectResponse(int runId)
        {
            if (_sequenceRunner != null)
            {
                _sequenceRunner.RunSequences(Config, _stimulusView, _responseView, sequenceOutput =>
                {
                    if (runId == _runId)
                    {
                        ResponseFinished(null, sequenceOutput);
                    }
                });
            }
            else if (_responder != null)
            {
                _responder.Begin(_responseView, responderOutput =>
                {
                    if (runId == _runId)
                    {
                        ResponseFinished(responderOutput, null);
                    }
                });
            }
            else
            {
                ResponseFinished(null, null);
            }
        }

        private void ResponseFinished(ITaskResponderOutput responderOutput, ITrialSequenceOutput sequenceOutput)
        {
            _trialOutput = ConstructTrialOutput(_responseView?.ConstructResponseOutput());
            if (_trialOutput is GeneralTaskTrialOutput generalOutput)
            {
                generalOutput.responderOutput = responderOutput;
                generalOutput.sequenceOutput = sequenceOutput;
            }

            if (IsTrialDone())
            {
                RunFinished(_trialOutput);
            }
            else
            {
                ContinueTrial();
            }
        }

        private void RequestAbort(AbortRequest request)
        {
            _abort?.Invoke(request);
        }
    }
}
