using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// Runs the Back2 trials in dataset order: waits the trial's inter-trial interval, shows the
    /// probe in its cue's outline color, and takes a non-match (0) or match (1) answer until the
    /// trial's timeout. The evaluator scores the answer, a timeout counting as answer -1, so a trial
    /// that needs no answer (correctResponse -1) is correct whatever happens. Each trial is written
    /// to the "Back2Trial" general log and the counts to the battery log when the task ends.
    /// </summary>
    public class Back2Task : CoreTask
    {
        private CoreTimer _itiTimer;
        private Back2ItemConfigurator _itemConfigurator => ItemConfigurator as Back2ItemConfigurator;
        private Back2TaskConfig _taskConfig => Config as Back2TaskConfig;

        protected override void DoPretrial(ITaskTrial trial)
        {
            WaitForITI(trial);
        }

        /// <summary>
        /// The trial starts (PretrialDone) once the inter-trial interval has passed.
        /// </summary>
        private async void WaitForITI(ITaskTrial trial)
        {
            if (_itiTimer == null)
            {
                _itiTimer = new CoreTimer();
            }

            await _itiTimer.StartDelay(_itemConfigurator.Trial.itiDurationSec);
            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            GeneralTaskResponseOutput responseOutput = ResponseOutput(trialOutput);
            var responderOutput = ResponderOutput(trialOutput) as Back2ResponderOutput;
            var source = trial.ResponseView() as IBack2ResponderSource;
            bool timedOut = responderOutput.timedOut;
            int response = timedOut ? -1 : responseOutput.SelectedInt;

            return new Back2TaskTrialResult
            {
                response = response,
                correctResponse = _itemConfigurator.TrialConfig.correctResponse,
                isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, response),
                timedOut = timedOut,
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = responderOutput.responseStartTime,
                responseTime = responderOutput.responseTime,
                responseStartTimeHW = source.GetResponseStartTimeHW(),
                responseTimeHW = timedOut ? -1 : source.GetResponseTimeHW()
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = trialResult as Back2TaskTrialResult;
            return new Back2FeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as Back2TimingConfig
            };
        }

        /// <summary>
        /// Returns null, ending the task, once the dataset has no trial at the sequence index.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });

            if (_itemConfigurator.HasNoMoreTrials)
            {
                return null;
            }

            currentTrial.StimulusView()?.SetConfig(new Back2ViewConfig
            {
                itemConfig = _itemConfigurator.StimConfig
            });
            currentTrial.ResponseView()?.SetConfig(new Back2ViewConfig
            {
                itemConfig = _itemConfigurator.ResponseConfig
            });
            return currentTrial;
        }

        /// <summary>
        /// Log names and start times are always set; the stage info and script context only when
        /// the config carries a PartLoggingMeta.
        /// </summary>
        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("Back2Trial", "NewBack2", _taskConfig?.LoggingMeta);
        }

        /// <summary>
        /// The trial logger reads the current trial from the item configurator, so it is handed
        /// over before each result.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((Back2TrialLogger)TrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((Back2Accumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// A task that ran no trial opened no log and has nothing to sum up, so it writes nothing.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }
    }
}
