/*
 * Runs the listening task's trial loop: each trial waits an inter-trial delay, then the item
 * configurator advances and supplies the next item, whose instructions, clip sets and buttons
 * configure the stimulus view. After a trial, the dataset's evaluator scores the sequence
 * response, which becomes a result passed to the trial logger and the accumulator. At the end, the
 * trial logger is closed and the summary logger gets the accumulator output. The firstTrialDone
 * flag, shared by the pretrial and evaluation steps, picks which delay is used.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using SOM.Core;
using TaskPattern;
using UnityEngine;

namespace SOM.Listening
{
    public class SOMListeningTask : GeneralTask, ISomTask
    {
        protected SOMListeningTaskItemConfigurator _itemConfigurator => ItemConfigurator as SOMListeningTaskItemConfigurator;
        protected SOMListeningTaskConfig _taskConfig => Config as SOMListeningTaskConfig;
        
        public bool IsDoneLoading => _itemConfigurator.IsDoneLoading;

        /// <summary>
        /// Stays false until the first trial is evaluated, so only the first pretrial uses
        /// firstITIDuration.
        /// </summary>
        private bool firstTrialDone = false;

        public List<string> GetAllButtonKeysInTask()
        {
            return _itemConfigurator.GetAllButtonKeysInTask();
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // Fire-and-forget: the override returns at once, and the trial moves on only when the
            // delay ends and PretrialDone runs.
            FinishPretrialAfterSeconds(firstTrialDone ? _taskConfig.TimingConfig.itiDuration : _taskConfig.TimingConfig.firstITIDuration, trial).Forget();
        }

        private async UniTask FinishPretrialAfterSeconds(float seconds, ITaskTrial trial)
        {
            // Scaled time is used, so setting Time.timeScale to 0 stalls the delay until time
            // resumes.
            await UniTask.WaitForSeconds(seconds, ignoreTimeScale: false, PlayerLoopTiming.Update);
            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // Both casts assume the sequence controller produced a
            // SimpleResponseTrialSequenceOutput whose response value is a
            // SomListeningResponseOutput; any other type throws InvalidCastException.
            var sequenceOutput = (CoreSequence.SimpleResponseTrialSequenceOutput<ISomResponseOutput>)SequenceOutput(trialOutput);
            var sequenceResponseOutput = (SomListeningResponseOutput)sequenceOutput.Response.Value;

            var isCorrect = _taskConfig.Dataset.Evaluator.Evaluate(sequenceOutput.Response.TimedOut, sequenceResponseOutput);
            // Set here so that every pretrial after the first evaluated trial uses itiDuration.
            firstTrialDone = true;

            return new SOMListeningTaskTrialResult
            {
                isCorrect = isCorrect,
                timedOut = sequenceOutput.Response.TimedOut,
                startTime = sequenceOutput.Response.StartTime,
                endTime = sequenceOutput.Response.ResponseTime,
                buttonPresses = sequenceResponseOutput.ButtonPresses
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = (SOMListeningTaskTrialResult)trialResult;
            return new SOMListeningTaskFeedbackProperties
            {
                TimedOut = result.timedOut,
                IsCorrect = result.isCorrect
            };
        }


        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            var trialItemParams = new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            };

            // The configurator must take the finished trial's output and result before
            // HasNoMoreTrials and CurrentItem are read; returning null signals that no trial
            // follows.
            _itemConfigurator.Update(trialItemParams);
            
            if (_itemConfigurator.HasNoMoreTrials)
                return null;

            var nextItem = _itemConfigurator.CurrentItem;
            
            currentTrial.Configure(NextTrialConfig(nextItem));
            // The null-conditional calls skip configuration when the trial has no stimulus or
            // response view.
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig(nextItem));
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig(nextItem));
            
            return currentTrial;
        }

        protected virtual SOMListeningTaskTrialConfig NextTrialConfig(SOMListeningTaskItemConfig nextItem)
        {
            return new SOMListeningTaskTrialConfig();
        }

        protected virtual SOMListeningTaskStimulusViewConfig NextStimulusViewConfig(SOMListeningTaskItemConfig nextItem)
        {
            return new SOMListeningTaskStimulusViewConfig
            {
                Instructions = nextItem.instructions,
                ClipSets = nextItem.stimulusItems,
                Buttons = nextItem.buttons,
            };
        }

        protected virtual SOMListeningTaskResponseViewConfig NextResponseViewConfig(SOMListeningTaskItemConfig nextItem)
        {
            return new SOMListeningTaskResponseViewConfig
            {
                ContinueButtonLabel = _taskConfig.ContinueButtonLabel
            };
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            var logger = (SOMListeningTaskTrialLogger)TrialLogger;
            // The logger is given the configurator before AddResults on every call.
            logger.ItemConfigurator = _itemConfigurator;
            logger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((SOMListeningTaskAccumulator)TaskAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            var trialLogger = (SOMListeningTaskTrialLogger)TrialLogger;
            var summaryLogger = (SOMListeningTaskSummaryLogger)TaskSummaryLogger;

            // Closes the per-trial log first, then hands the accumulated task output to the
            // summary logger.
            trialLogger.EndTrialLogger();
            summaryLogger.Finalize(TaskAccumulator.Output());

        }
    }
}
