/*
 * Runs VelveTor trials. For each trial, NextTrial updates the item configurator from the sequence
 * index and the previous output and result. It then configures the trial and its views from the
 * configurator's current item. After a trial, EvaluateTrial turns the single int response into a
 * result, scored by the dataset's evaluator. That result feeds feedback, the trial logger and the
 * accumulator, whose output finalizes the summary log. The configurator is shared state: its
 * TrialConfig is read both to set up a trial and later to score it.
 */
using UnityEngine;
using TaskPattern;
using NewMuri;
using NewMuri.Core;
using CoreTP;
using CoreSequence;
using EFMat;

namespace NewVelveTor
{
    public class VelveTorTask : CoreTask
    {
        /// <summary>
        /// The as casts give null for other types, so the task expects VelveTor configurator and
        /// config objects.
        /// </summary>
        protected VelveTorItemConfigurator _itemConfigurator { get => ItemConfigurator as VelveTorItemConfigurator; }
        protected VelveTorTaskConfig _taskConfig { get => Config as VelveTorTaskConfig; }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // The explicit cast throws if the sequence output is not a
            // SimpleResponseTrialSequenceOutput of int.
            var output = (SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput);
            return new VelveTorTaskTrialResult()
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = output.Response.StartTime,
                responseStartTimeHW = output.Response.StartTimeHardware,
                responseTime = output.Response.ResponseTime,
                responseTimeHW = output.Response.ResponseTimeHardware,
                response = output.Response.TimedOut ? 0 : output.Response.Value,
                isCorrect = IsCorrect(output.Response.Value, output.Response.TimedOut),
                timedOut = output.Response.TimedOut,
            };
        }
        private bool IsCorrect(int selectedValue, bool timedOut)
        {
            if (timedOut) selectedValue = 0;
            // Scores against the configurator's current TrialConfig, so this relies on the
            // configurator not having moved to the next item yet.
            return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selectedValue);
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var tr = trialResult as VelveTorTaskTrialResult;
            return new VelveTorFeedbackProperties()
            {
                isCorrect = tr.isCorrect,
                isTimeout = tr.timedOut,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig,
            };
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            //	Configure base trial properties
            //  Setup the item configurator with the params provided by the controller
            var configParams = new GeneralTaskItemConfiguratorParams()
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult,
            };
            // Must come before every config read below, since those read the configurator's new
            // item.
            _itemConfigurator.Update(configParams);

            //	Check if theres an item
            if (!_itemConfigurator.HasItemConfig) return null;

            //	Apply library setup to the trial
            currentTrial.Configure(NextTrialConfig());
            //	Apply library setup on trial views
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());

            (currentTrial as VelveTorTaskTrial).keyboardInputConfig = _taskConfig.KeyboardConfig;

            return currentTrial;
        }

        protected virtual VelveTorTaskTrialConfig NextTrialConfig()
        {
            return new VelveTorTaskTrialConfig()
            {
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig,
                CorrectResponse = _itemConfigurator.TrialConfig.correct,
                CorrectTimeOut = _itemConfigurator.TrialConfig.correct <= 0,
            };
        }

        protected virtual VelveTorStimulusViewConfig NextStimulusViewConfig()
        {
            return new VelveTorStimulusViewConfig()
            {
                itemConfig = _itemConfigurator.StimConfig,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig,
                stimulusVerticalOffset = _taskConfig.stimulusVerticalOffset,
            };
        }

        protected virtual VelveTorResponseViewConfig NextResponseViewConfig()
        {
            return new VelveTorResponseViewConfig()
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig,
                enabledButtonAlpha = _taskConfig.enabledResponseButtonOpacity,
                disabledButtonAlpha = _taskConfig.disabledResponseButtonOpacity,
                feedbackSettings = _taskConfig.feedbackSettings,
            };
        }

        protected override void SetupLoggers()
        {
            TrialLogger.logName = "NewVelveTor";
            TaskSummaryLogger.startTime = OldEFMatPresentationTime;
            TaskSummaryLogger.logName = "NewVelveTor";

            //	Configure loggers with task config properties
            PartLoggingMeta pMeta = (PartLoggingMeta)_taskConfig?.LoggingMeta;
            if (pMeta == null) return;
            TrialLogger.serializedStageInfo = pMeta.serializedBatteryStageInfo;
            TrialLogger.includeFeedbackTimeInReactionTime = pMeta.includeFeedbackTimeInReactionTime;
            TaskSummaryLogger.serializedScriptContext = pMeta.serializedScriptingContext;
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((VelveTorTrialLogger)TrialLogger)
                .SetConfigurator(_itemConfigurator, _taskConfig);
            ((VelveTorTrialLogger)TrialLogger)
                .AddResults(TrialResult, trialOutput)
            ;
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((VelveTorAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            ((VelveTorAccumulator)TaskAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            ((VelveTorTrialLogger)TrialLogger).EndTrialLogger();
            ((VelveTorSummaryLogger)TaskSummaryLogger)
                .Finalize(((VelveTorAccumulator)TaskAccumulator).Output());
        }
    }

}
