using CoreSequence;
using NewMuri.Core;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// Scored Simon block. Each trial comes from the item configurator and runs through the
    /// LanneVoTrialSequenceController (ITI, stimuli, response); the answer (1 or 2, 0 on a timeout)
    /// is correct when it equals the item's correct value, so a timeout is correct only on a trial
    /// whose correct value is 0 or less. Each trial is written to the "NewLanneVo" general log and
    /// the counts to the battery log when the block ends.
    /// </summary>
    public class LanneVoTask : CoreTask
    {
        protected LanneVoItemConfigurator _itemConfigurator => ItemConfigurator as LanneVoItemConfigurator;
        protected LanneVoTaskConfig _taskConfig => Config as LanneVoTaskConfig;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = (SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput);
            SequenceResponse<int> response = output.Response;
            return new LanneVoTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = response.StartTime,
                responseStartTimeHW = response.StartTimeHardware,
                responseTime = response.ResponseTime,
                responseTimeHW = response.ResponseTimeHardware,
                response = response.TimedOut ? 0 : response.Value,
                isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, response.TimedOut ? 0 : response.Value),
                timedOut = response.TimedOut
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = trialResult as LanneVoTaskTrialResult;
            return new LanneVoFeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as LanneVoTimingConfig
            };
        }

        /// <summary>
        /// Returns null, ending the block, once the dataset has no more trials; otherwise the same
        /// trial object with this item's trial and view configs.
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

            currentTrial.Configure(NextTrialConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            return currentTrial;
        }

        protected virtual LanneVoTaskTrialConfig NextTrialConfig()
        {
            return new LanneVoTaskTrialConfig
            {
                timingConfig = _taskConfig.TimingConfig as LanneVoTimingConfig,
                CorrectResponse = _itemConfigurator.TrialConfig.correct,
                CorrectTimeOut = _itemConfigurator.TrialConfig.correct <= 0
            };
        }

        protected virtual LanneVoStimulusViewConfig NextStimulusViewConfig()
        {
            return new LanneVoStimulusViewConfig
            {
                itemConfig = _itemConfigurator.StimConfig
            };
        }

        /// <summary>
        /// Without a keyboard config the buttons answer by tap only.
        /// </summary>
        protected virtual LanneVoResponseViewConfig NextResponseViewConfig()
        {
            return new LanneVoResponseViewConfig
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig ?? new GeneralTaskResponseKeyboardInputConfig()
            };
        }

        /// <summary>
        /// Log names and start times are always set; the stage info and script context only when
        /// the config carries a PartLoggingMeta.
        /// </summary>
        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("NewLanneVo", "NewLanneVo", _taskConfig?.LoggingMeta);
        }

        /// <summary>
        /// The trial logger reads the trial from the item configurator, so it is handed over before
        /// each result.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((LanneVoTrialLogger)TrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((LanneVoAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// A block that ran no trial opened no log and has nothing to sum up, so it writes nothing.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }
    }
}
