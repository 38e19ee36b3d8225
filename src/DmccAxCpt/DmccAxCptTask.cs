/*
 * Runs DmccAxCpt trials on the core task loop. Before each trial, DoPretrial waits the inter-trial
 * interval, then signals PretrialDone. NextTrial advances the item configurator by sequence index
 * and returns null when no item remains. Otherwise it configures the trial and cross-wires its
 * stimulus and response views. EvaluateTrial turns responder, response, mind-wandering and
 * stimulus-view timings into a DmccAxCptTaskTrialResult. That result feeds the feedback
 * properties, trial logging and the accumulator. The EFMat loggers get a start time and log name,
 * and are finalized with the accumulator's output.
 */
using UnityEngine;
using TaskPattern;
using System;
using EFMat;
using NewMuri.Core;
using NewDmccAxCpt;
using CoreTP;
namespace DmccAxCpt
{
    public class DmccAxCptTask : CoreTask
    {
        /// <summary>
        /// Created on first use and reused for every later inter-trial wait.
        /// </summary>
        private CoreTimer _itiTimer;
        DmccAxCptItemConfigurator _itemConfigurator { get {return ItemConfigurator as DmccAxCptItemConfigurator; }}
        DmccAxCptTaskConfig _taskConfig { get {return Config as DmccAxCptTaskConfig; }}

        protected override void DoPretrial(ITaskTrial trial) 
        {
            WaitForITI(trial);
        }

        /// <summary>
        /// Being async void, DoPretrial returns at once, and the task goes on only when
        /// PretrialDone is called after the delay. The wait length comes from the item
        /// configurator's current Trial, not the timing config.
        /// </summary>
        private async void WaitForITI(ITaskTrial trial)
        {
            if (_itiTimer == null) {
                _itiTimer = new CoreTimer();
            }
            await _itiTimer.StartDelay(_itemConfigurator.Trial.itiDuration);
            PretrialDone(trial);
        }
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            GeneralTaskResponseOutput responseOutput        = ResponseOutput(trialOutput);
            DmccAxCptResponderOutput responderOutput        = ResponderOutput(trialOutput) as DmccAxCptResponderOutput;
            MindWanderingTrialOutput mwOutput               = trialOutput as MindWanderingTrialOutput;
            Debug.Log(string.Format("mwOutput: {0}, start: {1}, end: {2}, selected: {3}\n", mwOutput, mwOutput.startTime, mwOutput.endTime, mwOutput.selectedNum));
            DmccAxCptStimulusView stimView                  = Trial.StimulusView() as DmccAxCptStimulusView;
            // A timeout records response 0 and is scored as selection 0. Mind wandering counts as
            // presented when startTime is above 0. Start 12.0, end 14.5 and selection 3 log true,
            // 2.5 and 3. Start 0 logs false and response -1, with the time still endTime minus
            // startTime.
            return new DmccAxCptTaskTrialResult() {
                    presentationTime =          EFMatNonITIPresentationTime,
                    responseStartTime =         responderOutput.responseStartTime,
                    responseTime =              responderOutput.responseTime,
                    firstResponseTime =         responderOutput.firstResponseTime,
                    response =                  responderOutput.timedOut ? 0: responseOutput.SelectedInt,
                    isCorrect =                 IsCorrect(responseOutput.SelectedInt, responderOutput.timedOut),
                    timedOut =                  responderOutput.timedOut,
                    presentCueTime =            stimView.presentCue,
                    presentProbeTime =          stimView.presentProbe,
                    presentBorderTime =         stimView.presentBorder,
                    firstResponse =             responderOutput.firstResponse,
                    secondResponse =            responderOutput.secondResponse,
                    probeResponseStartTime =    responderOutput.probeResponseStartTime,
                    presentedMindWandering =    mwOutput.startTime > 0,
                    mindWanderingResponseTime = mwOutput.endTime - mwOutput.startTime,
                    mindWanderingResponse =     mwOutput.startTime > 0 ? mwOutput.selectedNum : -1
            };
        }

        /// <summary>
        /// A timeout is passed to the dataset's evaluator as selection 0, so the result depends on
        /// how that evaluator treats 0 for the current trial config.
        /// </summary>
        private bool IsCorrect(int selectedValue, bool timedOut)
        {
            if (timedOut) {
                selectedValue = 0;
            }
            return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selectedValue);
        }
        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            DmccAxCptTaskTrialResult taskResult = trialResult as DmccAxCptTaskTrialResult;
            return new DmccAxCptFeedbackProperties() {
                isCorrect   = taskResult.isCorrect,
                isTimeout   = taskResult.timedOut,
                timingConfig= _taskConfig.TimingConfig as DmccAxCptTimingConfig
            };
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // The cast expects an InfiniteSequenceAlgorithmValue; any other value type throws
            // InvalidCastException.
            GeneralTaskItemConfiguratorParams itemConfiguratorParams = new GeneralTaskItemConfiguratorParams() {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            };
           // Update gets the sequence index plus the previous trial's output and result before any
           // config is read. If it then reports no item config, NextTrial returns null.
           _itemConfigurator.Update(itemConfiguratorParams);
            if (!_itemConfigurator.HasItemConfig) { 
                return null;
            }
            currentTrial.Configure(_itemConfigurator.TaskTrialConfig);
            DmccAxCptResponseView respView = currentTrial.ResponseView() as DmccAxCptResponseView;
            DmccAxCptStimulusView stimView = currentTrial.StimulusView() as DmccAxCptStimulusView;
            DmccAxCptTaskTrial trial = currentTrial as DmccAxCptTaskTrial;
            // Each view gets a new config. Handlers are cross-assigned so the response view can
            // call the stimulus view's continue handlers. The stimulus view can then signal
            // response readiness, response timeouts and probe completion to the response view.
            respView.SetConfig(NextResponseViewConfig());
            respView.OnContinue1 = stimView.OnContinue1;
            respView.OnContinue2 = stimView.OnContinue2;
            stimView.SetConfig(NextStimulusViewConfig());
            stimView.OnResponse1Ready = respView.OnResponse1Ready;
            stimView.OnResponse2Ready = respView.OnResponse2Ready;
            stimView.OnResponse1TimedOut = respView.OnResponse1TimedOut;
            stimView.OnResponse2TimedOut = respView.OnResponse2TimedOut;
            stimView.OnProbePresentDone = respView.OnProbePresentDone;
            trial.keyboardInputConfig = _taskConfig.KeyboardConfig;
            return currentTrial;
        }

        /// <summary>
        /// Both view config builders are virtual. Each combines the task config, the configurator's
        /// per-item config and the timing config cast to DmccAxCptTimingConfig (null if of another
        /// type).
        /// </summary>
        protected virtual DmccAxCptStimulusViewConfig NextStimulusViewConfig()
        {
            return new DmccAxCptStimulusViewConfig() {
                taskConfig      = _taskConfig,
                itemConfig      = _itemConfigurator.StimConfig,
                timingConfig    = _taskConfig.TimingConfig as DmccAxCptTimingConfig
            };
        }

        protected virtual DmccAxCptResponseViewConfig NextResponseViewConfig() 
        {
             return new DmccAxCptResponseViewConfig() {
                taskConfig          = _taskConfig,
                itemConfig          = _itemConfigurator.ResponseConfig,
                timingConfig        = _taskConfig.TimingConfig as DmccAxCptTimingConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig
            };
        }

        protected override void SetupLoggers()
        {
            ((EFMatTrialLogger)TrialLogger).startTime = OldEFMatPresentationTime;
            ((EFMatTrialLogger)TrialLogger).logName = "DmccAxCpt";
            ((EFMatSummaryLogger)TaskSummaryLogger).startTime = OldEFMatPresentationTime;
            ((EFMatSummaryLogger)TaskSummaryLogger).logName = "DmccAxCpt";

            // Start time and log name are always set; stage info, the reaction-time flag and
            // script context only when LoggingMeta is not null. A non-null meta of another type
            // makes the explicit cast throw.
            PartLoggingMeta partLoggingMeta = (PartLoggingMeta) _taskConfig?.LoggingMeta;
            if (partLoggingMeta == null) { return; }
            ((EFMatTrialLogger)TrialLogger).serializedStageInfo             = partLoggingMeta.serializedBatteryStageInfo;
            ((EFMatTrialLogger)TrialLogger).includeFeedbackTimeInReactionTime = partLoggingMeta.includeFeedbackTimeInReactionTime;
            ((EFMatSummaryLogger)TaskSummaryLogger).serializedScriptContext = partLoggingMeta.serializedScriptingContext;
        }

        /// <summary>
        /// The configurator and config are set on the logger before AddResults records the trial.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((DmccAxCptTrialLogger)TrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
            ((EFMatTrialLogger)TrialLogger).AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// Same order for the accumulator: config first, then results.
        /// </summary>
        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((DmccAxCptAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            ((EFMatAccumulator)TaskAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// The trial logger ends first; the summary is then finalized with the accumulator's
        /// output.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            ((EFMatTrialLogger)TrialLogger).EndTrialLogger();
            ((EFMatSummaryLogger)TaskSummaryLogger).Finalize(((EFMatAccumulator)TaskAccumulator).Output());
        }
    }
}
