using CoreSequence;
using NewMuri.Core;
using TaskPattern;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// Scored cued task switching block of the old state, on the old folder's item configurator,
    /// dataset evaluator, loggers and accumulator, and the twin's trial sequence and views (the old
    /// folder has none): each trial runs ITI, cue, delay, probe and response; the answer (1 or 2, 0
    /// on a timeout) is correct when it equals the item's correct value. Each trial is written to
    /// the "DmccCuedTaskSwitching" general log and the counts to the battery log when the block ends.
    /// </summary>
    public class DmccCuedTaskSwitchingTask : CoreTask
    {
        private DmccCuedTaskSwitchingItemConfigurator _itemConfigurator => ItemConfigurator as DmccCuedTaskSwitchingItemConfigurator;
        private DmccCuedTaskSwitchingTaskConfig _taskConfig => Config as DmccCuedTaskSwitchingTaskConfig;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            SequenceResponse<int> response = ((SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput)).Response;
            int selected = response.TimedOut ? 0 : response.Value;
            return new DmccCuedTaskSwitchingTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = response.StartTime,
                responseTime = response.ResponseTime,
                response = selected,
                isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selected),
                timedOut = response.TimedOut
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            DmccCuedTaskSwitchingTaskTrialResult result = trialResult as DmccCuedTaskSwitchingTaskTrialResult;
            return new DmccCuedTaskSwitchingFeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as DmccCuedTaskSwitchingTimingConfig
            };
        }

        /// <summary>
        /// Returns null, ending the block, once the dataset has no trial at the sequence index. The
        /// twin's views take the twin's item config, so the old one's values are handed over in it.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            if (!_itemConfigurator.HasItemConfig) { return null; }

            DmccCuedTaskSwitchingItemConfig stim = _itemConfigurator.StimConfig;
            var item = new NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingItemConfig
            {
                timingConfig = stim.timingConfig, cue = stim.cue, probe = stim.probe, cueColor = stim.cueColor,
                probeColor = stim.probeColor, button1Label = stim.button1Label, button2Label = stim.button2Label
            };
            currentTrial.Configure(new DmccCuedTaskSwitchingTaskTrialConfig
            {
                timingConfig = _taskConfig.TimingConfig as DmccCuedTaskSwitchingTimingConfig,
                CorrectResponse = _itemConfigurator.TrialConfig.correct,
                CorrectTimeOut = _itemConfigurator.TrialConfig.correct <= 0
            });
            currentTrial.StimulusView()?.SetConfig(new DmccCuedTaskSwitchingStimulusViewConfig { itemConfig = item });
            currentTrial.ResponseView()?.SetConfig(new DmccCuedTaskSwitchingResponseViewConfig
            {
                itemConfig = item,
                keyboardInputConfig = _taskConfig.KeyboardConfig ?? new GeneralTaskResponseKeyboardInputConfig()
            });
            return currentTrial;
        }

        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("DmccCuedTaskSwitching", "DmccCuedTaskSwitching", _taskConfig?.LoggingMeta);
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((DmccCuedTaskSwitchingTrialLogger)TrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((DmccCuedTaskSwitchingAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }
    }
}
