using System;
using BGC.Utility;
using PolyRulesGoNoGo.Shared;
using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// One PolyRules run: the intro (when there is one), then trials from the item configurator
    /// until the termination rules end the run. Each answer is scored by the trial's evaluator (a
    /// timeout is wrong), shown on the feedback overlay, logged and summed up.
    /// </summary>
    public class PolyRulesTask : GeneralTask
    {
        protected PolyRulesTaskConfig _taskConfig => Config as PolyRulesTaskConfig;
        protected PolyRulesTaskItemConfigurator _itemConfigurator => ItemConfigurator as PolyRulesTaskItemConfigurator;

        public ITaskActivity Intro { get; set; }

        /// <summary>
        /// A quit unloaded the task screen; a trial that times out after it is neither logged nor
        /// counted, and the run stops at its feedback.
        /// </summary>
        private bool ScreenGone => (Trial?.ResponseView() as PolyRulesTaskResponseView)?.IsGone == true;

        protected TerminationRulesInfo info;
        private bool trialLogged;

        public override void Begin(Action<ITask> taskDone)
        {
            info = new TerminationRulesInfo();
            trialLogged = false;
            if (Intro is PolyRulesTaskIntro intro)
            {
                intro.Run(() => StartTrials(taskDone));
            }
            else
            {
                StartTrials(taskDone);
            }
        }

        private void StartTrials(Action<ITask> taskDone)
        {
            info.StartTime = Epoch.Time;
            base.Begin(taskDone);
        }

        protected override bool ShouldAbortTask()
        {
            return _taskConfig.TerminationRules?.ShouldTerminate(info) == true;
        }

        /// <summary>
        /// Null, ending the run, once the dataset gives no trial.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.UpdateConfiguration(new PolyRulesTaskItemConfiguratorParams(TrialResult));
            if (_itemConfigurator.CurrentTrial == null)
            {
                return null;
            }
            currentTrial.ResponseView()?.SetConfig(new PolyRulesTaskResponseViewConfig
            {
                ItemConfig = _itemConfigurator.ViewItemConfig,
                Swap = _itemConfigurator.CurrentTrial.swap,
                TaskConfig = _taskConfig
            });
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var response = (PolyRulesTaskResponseOutput)ResponseOutput(trialOutput);
            bool timedOut = response.SelectedInt < 0;
            bool isCorrect = new PolyRulesTaskTrialEvaluator(_itemConfigurator.CurrentTrial).Evaluate(timedOut, response.SelectedInt);
            info.TrialCount++;
            info.AccuracyCorrectCount += isCorrect ? 1 : 0;
            return new PolyRulesTaskTrialResult
            {
                response = response.SelectedInt,
                correctResponse = _itemConfigurator.CurrentTrial.correctIndex,
                isCorrect = isCorrect,
                timedOut = timedOut,
                presentationTime = response.PresentationTime,
                responseStartTime = response.ResponseStartTime,
                responseTime = response.ResponseTime
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = (PolyRulesTaskTrialResult)trialResult;
            return new PolyRulesTaskFeedbackProperties(_taskConfig.TimingConfig, result.isCorrect, result.timedOut);
        }

        /// <summary>
        /// The trial logger reads the trial from the item configurator, so it gets it first.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            if (ScreenGone)
            {
                return;
            }
            if (TrialLogger is PolyRulesTaskTrialLogger logger)
            {
                logger.ItemConfigurator = _itemConfigurator;
            }
            trialLogged = true;
            base.LogTrialOutput(trialOutput);
        }

        /// <summary>
        /// A timeout counts toward the average reaction time as the whole timeout.
        /// </summary>
        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (ScreenGone)
            {
                return;
            }
            (TaskAccumulator as PolyRulesTaskAccumulator)?.SetTimedOutReactionTime(_taskConfig.TimingConfig.trialTimeoutTime * 1000.0);
            base.AddResultsToAccumulator(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// What the ADHD progression shows for the round: the correct answers, and the percent of
        /// trials answered right as its score.
        /// </summary>
        public override ITaskOutput TaskOutput()
        {
            var output = TaskAccumulator?.Output() as PolyRulesTaskAccumulatorOutput;
            return new ADHD.PolyRules.PolyRulesTaskOutput
            {
                CorrectCount = output?.TotalCorrect ?? 0,
                TotalScore = output?.TotalTrials > 0 ? 100.0 * output.TotalCorrect / output.TotalTrials : 0
            };
        }

        protected override void FinalizeLoggers()
        {
            if (trialLogged && TrialLogger is PolyRulesTaskTrialLogger logger)
            {
                logger.EndTrialLogger();
            }
            base.FinalizeLoggers();
        }
    }
}
