using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using CoreSequence;

namespace TaskPattern
{
    /// <summary>
    /// The task and trial loop. Begin presents the task view, calls SetupLoggers, then for each trial:
    /// ShouldAbortTask, the algorithm's next value, NextTrial (null ends the task), DoPretrial (which
    /// must end in PretrialDone), TrialWillRun, the trial run, TrialDidRun, EvaluateTrial,
    /// LogTrialOutput, AddResultsToAccumulator, and the trial feedback from
    /// CreateTrialFeedbackProperties shown by every view that gives feedback. At the end (or on Abort)
    /// it calls FinalizeLoggers, dismisses the views and calls back.
    /// </summary>
    public class GeneralTask : ITask
    {
        /// <summary>
        /// The tasks begun and not yet finished; AbortRunning aborts them when their stage ends.
        /// </summary>
        private static readonly HashSet<GeneralTask> Running = new HashSet<GeneralTask>();

        private Action<ITask> _taskDone;
        private bool _isRunning;
        private bool _awaitingPretrial;

        public ITaskConfig Config { get; internal set; }
        public ITaskItemConfigurator ItemConfigurator { get; internal set; }
        public ITaskAlgorithm Algorithm { get; internal set; }

        /// <summary>
        /// The trial object, reconfigured by NextTrial before each run.
        /// </summary>
        public ITaskTrial Trial { get; internal set; }

        public ITaskTrialLogger TrialLogger { get; internal set; }
        public ITaskSummaryLogger TaskSummaryLogger { get; internal set; }
        public ITaskAccumulator TaskAccumulator { get; internal set; }
        public GeneralTaskViewPresenter TaskViewPresenter { get; internal set; }

        /// <summary>
        /// Output of the last finished trial; null before the first.
        /// </summary>
        public ITaskTrialOutput TrialOutput { get; protected set; }

        /// <summary>
        /// Result of the last evaluated trial; null before the first.
        /// </summary>
        public ITaskTrialResult TrialResult { get; protected set; }

        private int _trialIndex = -1;

        /// <summary>
        /// The index of the trial being prepared or run in this task: 0 for the first, -1 before it.
        /// </summary>
        protected int GetTrialIndex()
        {
            return _trialIndex;
        }

        public virtual void Begin(Action<ITask> taskDone)
        {
            _taskDone = taskDone;
            _isRunning = true;
            Running.Add(this);
            _awaitingPretrial = false;
            _trialIndex = -1;
            TrialOutput = null;
            TrialResult = null;

            SetupLoggers();

            if (TaskViewPresenter != null)
            {
                TaskViewPresenter.Present(StartNextTrial);
            }
            else
            {
                StartNextTrial();
            }
        }

        public virtual ITaskOutput TaskOutput()
        {
            return null;
        }

        /// <summary>
        /// Stops the running trial, logs the request and ends the task.
        /// </summary>
        public void Abort(AbortRequest request)
        {
            if (!_isRunning)
            {
                return;
            }

            _awaitingPretrial = false;
            Trial?.Cancel();
            TrialLogger?.AddAbortRequest(request);
            FinishTask();
        }

        /// <summary>
        /// Aborts every task still running, and any that their done callbacks begin, once their
        /// battery stage has finished (BaseBatteryStageRunner.OnStageFinished).
        /// </summary>
        public static void AbortRunning()
        {
            while (Running.Count > 0)
            {
                Running.First().Abort(new AbortRequest { requestType = AbortRequestType.Immediately, reason = "Stage finished" });
            }
        }

        #region Overridable steps
        protected virtual void SetupLoggers()
        {
        }

        /// <summary>
        /// True ends the task before the next trial.
        /// </summary>
        protected virtual bool ShouldAbortTask()
        {
            return false;
        }

        /// <summary>
        /// Configures the trial for <paramref name="algorithmValue"/> and returns it, or returns null
        /// to end the task. The base reuses the trial unchanged.
        /// </summary>
        protected virtual ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            return currentTrial;
        }

        /// <summary>
        /// Runs before each trial (for example an inter-trial wait) and must end with PretrialDone.
        /// </summary>
        protected virtual void DoPretrial(ITaskTrial trial)
        {
            PretrialDone(trial);
        }

        /// <summary>
        /// Calls PretrialDone after <paramref name="seconds"/> of game time, or at once before the
        /// first trial (there is no trial result yet): an inter-trial wait for DoPretrial.
        /// </summary>
        protected void PretrialDoneAfter(ITaskTrial trial, float seconds)
        {
            if (TrialResult == null)
            {
                PretrialDone(trial);
                return;
            }
            CoroutineUtility.RunFunctionAfterTime(seconds, () => PretrialDone(trial));
        }

        /// <summary>
        /// Starts the trial prepared by DoPretrial; later calls for the same trial are ignored.
        /// </summary>
        protected virtual void PretrialDone(ITaskTrial trial)
        {
            if (!_isRunning || !_awaitingPretrial)
            {
                return;
            }

            _awaitingPretrial = false;
            ForEachView<ITrialLifecycleDelegate>(trial, lifecycleDelegate => lifecycleDelegate.TrialWillRun(trial));
            trial.Run(trialOutput => TrialFinished(trial, trialOutput), Abort);
        }

        protected virtual ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            return new GeneralTaskTrialResult();
        }

        /// <summary>
        /// Data for the trial feedback; null shows none.
        /// </summary>
        protected virtual ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return null;
        }

        protected virtual void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            TrialLogger?.AddResults(TrialResult, trialOutput);
        }

        protected virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            TaskAccumulator?.AddResults(taskTrialResult, trialOutput);
        }

        protected virtual void FinalizeLoggers()
        {
            TaskSummaryLogger?.Finalize(TaskAccumulator?.Output());
        }
        #endregion

        #region Trial output
        protected GeneralTaskResponseOutput ResponseOutput(ITaskTrialOutput trialOutput)
        {
            return (trialOutput as GeneralTaskTrialOutput)?.responseOutput as GeneralTaskResponseOutput;
        }

        protected ITaskResponderOutput ResponderOutput(ITaskTrialOutput trialOutput)
        {
            return (trialOutput as GeneralTaskTrialOutput)?.responderOutput;
        }

        protected ITrialSequenceOutput SequenceOutput(ITaskTrialOutput trialOutput)
        {
            return (trialOutput as GeneralTaskTrialOutput)?.sequenceOutput;
        }
        #endregion

        private void StartNextTrial()
        {
            if (!_isRunning)
            {
                return;
            }

            if (ShouldAbortTask())
            {
                FinishTask();
                return;
            }

            ITaskAlgorithmValue algorithmValue = Algorithm?.NextValue(TrialResult);
            if (algorithmValue == null)
            {
                FinishTask();
                return;
            }

            ITaskTrial nextTrial = NextTrial(Trial, algorithmValue);
            if (nextTrial == null)
            {
                FinishTask();
                return;
            }

            Trial = nextTrial;
            _trialIndex++;
            _awaitingPretrial = true;
            DoPretrial(nextTrial);
        }

        private void TrialFinished(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            if (!_isRunning)
            {
                return;
            }

            TrialOutput = trialOutput;
            ForEachView<ITrialLifecycleDelegate>(trial, lifecycleDelegate => lifecycleDelegate.TrialDidRun(trial));

            TrialResult = EvaluateTrial(trial, trialOutput);
            LogTrialOutput(trialOutput);
            AddResultsToAccumulator(TrialResult, trialOutput);

            PresentTrialFeedback(trial, CreateTrialFeedbackProperties(trialOutput, TrialResult), StartNextTrial);
        }

        /// <summary>
        /// Shows the feedback on the task, stimulus and response views that give feedback, and goes on
        /// once all of them have called back.
        /// </summary>
        private void PresentTrialFeedback(ITaskTrial trial, ITaskTrialFeedbackProperties properties, Action next)
        {
            var feedbackViews = new List<ITaskTrialFeedback>();
            if (properties != null)
            {
                ForEachView<ITaskTrialFeedback>(trial, feedbackView => feedbackViews.Add(feedbackView));
            }

            var pending = new HashSet<ITaskTrialFeedback>(feedbackViews);
            bool allPresented = false;
            bool finished = false;

            void FeedbackDone(ITaskTrialFeedback feedbackView)
            {
                if (!pending.Remove(feedbackView) || !allPresented || pending.Count > 0 || finished)
                {
                    return;
                }
                finished = true;
                next();
            }

            foreach (ITaskTrialFeedback feedbackView in feedbackViews)
            {
                feedbackView.PresentTrialFeedback(properties, _ => FeedbackDone(feedbackView));
            }

            allPresented = true;
            if (pending.Count == 0 && !finished)
            {
                finished = true;
                next();
            }
        }

        /// <summary>
        /// Calls <paramref name="action"/> for the task view, the stimulus view and the response view
        /// that are of type <typeparamref name="T"/>, each once.
        /// </summary>
        private void ForEachView<T>(ITaskTrial trial, Action<T> action) where T : class
        {
            var seen = new HashSet<T>();
            foreach (object view in new object[] { TaskViewPresenter?.TaskView, trial?.StimulusView(), trial?.ResponseView() })
            {
                if (view is T typed && seen.Add(typed))
                {
                    action(typed);
                }
            }
        }

        private void FinishTask()
        {
            if (!_isRunning)
            {
                return;
            }

            _isRunning = false;
            Running.Remove(this);
            _awaitingPretrial = false;
            FinalizeLoggers();

            Action dismissTaskView = () =>
            {
                if (TaskViewPresenter != null)
                {
                    TaskViewPresenter.Dismiss(TaskDone);
                }
                else
                {
                    TaskDone();
                }
            };

            if (Trial != null)
            {
                Trial.DismissViews(dismissTaskView);
            }
            else
            {
                dismissTaskView();
            }
        }

        private void TaskDone()
        {
            Action<ITask> taskDone = _taskDone;
            _taskDone = null;
            taskDone?.Invoke(this);
        }
    }
}
