using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Runs the multi task's trials in dataset order: waits the trial's inter-trial interval, shows
    /// the stimulus elements and then the answers, and takes a tap until the timeout. An answer is
    /// correct when its index equals the trial's correct response; a timeout is incorrect. Each
    /// trial is written with the task's phase to the "NewMuriMulti" general log, and the counts to
    /// the battery log when the phase ends.
    /// </summary>
    public class MuriMultiTask : CoreTask
    {
        public const string LogName = "NewMuriMulti";

        private readonly CoreTimer _itiTimer = new CoreTimer();

        protected MuriMultiItemConfigurator _itemConfigurator => ItemConfigurator as MuriMultiItemConfigurator;
        protected MuriMultiTaskConfig _taskConfig => Config as MuriMultiTaskConfig;

        /// <summary>
        /// The phase named in the trial and summary logs.
        /// </summary>
        protected virtual string Phase => "Assessment";

        protected override void DoPretrial(ITaskTrial trial)
        {
            WaitForITI(trial);
        }

        private async void WaitForITI(ITaskTrial trial)
        {
            await _itiTimer.StartDelay(_itemConfigurator.TrialConfig.itiDuration);
            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var responderOutput = ResponderOutput(trialOutput) as MuriMultiResponderOutput;
            bool timedOut = responderOutput.timedOut;
            int response = timedOut ? -1 : ResponseOutput(trialOutput).SelectedInt;

            return new MuriMultiTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = responderOutput.responseStartTime,
                responseTime = responderOutput.responseTime,
                response = response,
                isCorrect = !timedOut && _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, response),
                timedOut = timedOut
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = trialResult as MuriMultiTaskTrialResult;
            return new MuriMultiFeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as MuriMultiTimingConfig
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

            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }

            currentTrial.StimulusView()?.SetConfig(new MuriMultiStimulusViewConfig { itemConfig = _itemConfigurator.StimConfig });
            currentTrial.ResponseView()?.SetConfig(new MuriMultiResponseViewConfig { itemConfig = _itemConfigurator.ResponseConfig });
            return currentTrial;
        }

        /// <summary>
        /// The stage info and script context go to the loggers only when the config carries a
        /// PartLoggingMeta.
        /// </summary>
        protected override void SetupLoggers()
        {
            SetupEFMatLoggers(LogName, LogName, _taskConfig?.LoggingMeta);
            ((MuriMultiTrialLogger)TrialLogger).phase = ((MuriMultiSummaryLogger)TaskSummaryLogger).phase = Phase;
        }

        /// <summary>
        /// The trial logger reads the current trial, so it is handed over before each result.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((MuriMultiTrialLogger)TrialLogger).SetTrial(_itemConfigurator.TrialConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// A phase that ran no trial opened no log and has nothing to sum up, so it writes nothing.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }
    }
}
