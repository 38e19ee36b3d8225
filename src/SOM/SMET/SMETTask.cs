/*
 * Runs the trial loop for this task. Each trial waits through a timed pause, then its sequence
 * output is scored by the dataset's evaluator. The result drives feedback, the trial log and the
 * running totals. The item configurator is then advanced to configure the next trial, or to end
 * the task by returning null. The pause is longer before the first evaluated trial. The trial
 * logger reads trial details from the configurator, and the trial log is closed before the summary
 * is written.
 */
using Cysharp.Threading.Tasks;
using TaskPattern;
using System.Collections.Generic;
using CoreSequence;
using SOM.Core;

namespace SOM.SMET
{
    public class SMETTask : GeneralTask, ISomTask
    {
        /// <summary>
        /// Set by the first EvaluateTrial and never cleared, so only the pause before that first
        /// evaluation uses firstITIDuration.
        /// </summary>
        bool firstTrialDone;

        protected SMETTaskItemConfigurator _itemConfigurator => ItemConfigurator as SMETTaskItemConfigurator;
        protected SMETTaskConfig _taskConfig => Config as SMETTaskConfig;

        public bool IsDoneLoading => _itemConfigurator.IsDoneLoading;

        public List<string> GetAllButtonKeysInTask()
        {
            return _itemConfigurator.GetAllButtonKeysInTask();
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // The wait is fire-and-forget, and PretrialDone is called from the async continuation
            // once the delay has elapsed.
            FinishPretrialAfterSeconds((firstTrialDone) ? _taskConfig.TimingConfig.itiDuration : _taskConfig.TimingConfig.firstITIDuration, trial).Forget();
        }

        async UniTask FinishPretrialAfterSeconds(float seconds, ITaskTrial trial)
        {
            // Scaled time is used, so a lowered time scale lengthens the pause and a zero time
            // scale holds it.
            await UniTask.WaitForSeconds(seconds, ignoreTimeScale: false, delayTiming: PlayerLoopTiming.Update);
            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = (SimpleResponseTrialSequenceOutput<ISomResponseOutput>)SequenceOutput(trialOutput);
            // This is an "as" cast, so a response of another type gives null; the evaluator then
            // receives null, and selectedSame below falls back to false.
            var somOutput = output.Response.Value as SomSmetResponseOutput;
            // The evaluator decides correctness and both reaction times, using the early-response
            // setting from the config. The result below stores -1 as the response time when the
            // trial timed out.
            var evaluation = _taskConfig.Dataset.Evaluator.Evaluate(output.Response.TimedOut, somOutput, _taskConfig.AllowEarlyResponses);

            //Mark the first trial as done
            firstTrialDone = true;
            
            //Save results
            return new SMETTaskTrialResult
            {
                isCorrect = evaluation.isCorrect,
                timedOut = output.Response.TimedOut,
                selectedSame = somOutput?.selectedSame ?? false,
                responseStartTime = output.Response.StartTime,
                responseTime = (output.Response.TimedOut) ? -1 : output.Response.ResponseTime,
                rawReactionTime = evaluation.rawReactionTime,
                adjustedReactionTime = evaluation.adjustedReactionTime
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            // This is a direct cast, so the result must be the SMETTaskTrialResult built by
            // EvaluateTrial.
            var result = (SMETTaskTrialResult)trialResult;
            return new SMETTaskFeedbackProperties {
                TimedOut = result.timedOut,
                IsCorrect = result.isCorrect
            };
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            //Because we're using an InfiniteSequenceAlgorithm the algorithmValue should always be an InfiniteSequenceAlgorithmValue
            GeneralTaskItemConfiguratorParams update = new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            };
            // The configurator receives the sequence index and the previous trial's output and
            // result before its state is read, so HasNoMoreTrials and CurrentItem reflect this
            // update.
            _itemConfigurator.Update(update);

            //If we have no more trials to do, return null
            if (_itemConfigurator.HasNoMoreTrials)
                return null;
            //Otherwise, configure trial
            else
            {
                SMETTaskItemConfig item = _itemConfigurator.CurrentItem;
                // The same trial object is reconfigured and returned rather than replaced. A
                // missing stimulus or response view is skipped by the null checks.
                currentTrial.Configure(NextTrialConfig(item));
                currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig(item));
                currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig(item));
            }

            //And return the current trial
            return currentTrial;
        }

        /// <summary>
        /// Returns an empty config and ignores the item; subclasses may override it.
        /// </summary>
        protected virtual SMETTaskTrialConfig NextTrialConfig(SMETTaskItemConfig nextItem)
        {
            return new SMETTaskTrialConfig();
        }

        protected virtual SMETTaskStimulusViewConfig NextStimulusViewConfig(SMETTaskItemConfig nextItem)
        {
            // Early fade-out follows the same AllowEarlyResponses flag that the response view
            // gets, and the double duration is narrowed to float.
            return new SMETTaskStimulusViewConfig
            {
                Instructions = nextItem.instructions,
                ClipSets = nextItem.stimulusItems,
                InitialStimulusDelay = nextItem.initialStimulusDelay,
                BetweenStimuliDelay = nextItem.betweenStimulusDelay,
                AllowEarlyFadeOut = _taskConfig.AllowEarlyResponses,
                EarlyFadeOutDuration = (float)_taskConfig.EarlyResponsesFadeOutDuration
            };
        }

        protected virtual SMETTaskResponseViewConfig NextResponseViewConfig(SMETTaskItemConfig nextItem)
        {
            // Timing values come from the task-wide timing config, while the buttons and the
            // correct answer come from the item.
            return new SMETTaskResponseViewConfig
            {
                FeedbackDuration = _taskConfig.TimingConfig.feedbackDuration,
                Buttons = nextItem.buttons,
                ResponseTimeoutDuration = _taskConfig.TimingConfig.trialTimeoutTime,
                AllowEarlyResponses = _taskConfig.AllowEarlyResponses,
                SameButtonLabel = _taskConfig.SameButtonLabel,
                DifferentButtonLabel = _taskConfig.DifferentButtonLabel,
                SwapButtons = _taskConfig.SwapButtons,
                CorrectAnswerIsSame = nextItem.correctAnswerIsSame
            };
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            var logger = (SMETTaskTrialLogger)TrialLogger;
            // Assigned before AddResults because the logger reads the current trial and the setup
            // log from the configurator.
            logger.ItemConfigurator = _itemConfigurator;
            logger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((SMETTaskAccumulator)TaskAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            var trialLogger = (SMETTaskTrialLogger)TrialLogger;
            var summaryLogger = (SMETTaskSummaryLogger)TaskSummaryLogger;
            // Closes the trial log with its end event before the summary is built from the
            // accumulator totals.
            trialLogger.EndTrialLogger();
            summaryLogger.Finalize(TaskAccumulator.Output());
        }
    }
}
