/*
 * Runs MART trials through the general task's hooks. Before each trial it waits for an inter-trial
 * delay, longer while no trial has yet been scored. NextTrial then advances the item configurator
 * and passes that item's clip set, buttons and target count to the stimulus and response views.
 * EvaluateTrial scores the response against the same item's targets and sets the flag that
 * shortens later delays. Each result then goes to feedback, the trial logger and the accumulator,
 * and both loggers are finished at the end.
 */
using System.Collections.Generic;
using CoreSequence;
using Cysharp.Threading.Tasks;
using SOM.Core;
using TaskPattern;

namespace SOM.MART
{
    /// <summary>
    /// Runs MART trials: a wait before each trial, then the clip set plays while the player taps
    /// instrument buttons; the taps are scored against the trial's targets and logged.
    /// </summary>
    public class MARTTask : GeneralTask, ISomTask
    {
        /// <summary>
        /// False until the first EvaluateTrial, so DoPretrial uses firstITIDuration once and
        /// itiDuration afterwards; it is never reset here.
        /// </summary>
        private bool firstTrialDone;

        /// <summary>
        /// These casts use 'as', so with a config of another type they yield null and the first
        /// member access throws.
        /// </summary>
        protected MARTTaskItemConfigurator _itemConfigurator => ItemConfigurator as MARTTaskItemConfigurator;
        protected MARTTaskConfig _taskConfig => Config as MARTTaskConfig;

        public bool IsDoneLoading => _itemConfigurator.IsDoneLoading;

        public List<string> GetAllButtonKeysInTask()
        {
            return _itemConfigurator.GetAllButtonKeysInTask();
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // Fire and forget: DoPretrial returns at once and PretrialDone follows after the
            // delay. With firstITIDuration 3 and itiDuration 1, trial one waits 3 s and each later
            // trial waits 1 s.
            FinishPretrialAfterSeconds(firstTrialDone ? _taskConfig.TimingConfig.itiDuration : _taskConfig.TimingConfig.firstITIDuration, trial).Forget();
        }

        private async UniTask FinishPretrialAfterSeconds(float seconds, ITaskTrial trial)
        {
            // Counted in scaled game time on Update, so a time scale of 0 holds the wait.
            await UniTask.WaitForSeconds(seconds, ignoreTimeScale: false, PlayerLoopTiming.Update);
            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // The direct cast throws on another output type. martOutput may be null; the ??
            // defaults below give empty lists, and the evaluator treats null as no taps.
            var output = (SimpleResponseTrialSequenceOutput<ISomResponseOutput>)SequenceOutput(trialOutput);
            var martOutput = output.Response.Value as SomMartResponseOutput;
            // Set for timed-out trials too, since any scored trial counts as done.
            firstTrialDone = true;
            // A timeout is always incorrect. Otherwise the set of tapped instruments must equal
            // the targets: targets [drums] with taps drums, drums is correct, and drums, bass is
            // not. No targets and no taps is correct.
            return new MARTTaskTrialResult
            {
                isCorrect = !output.Response.TimedOut && _taskConfig.Dataset.Evaluator.Evaluate(martOutput, _itemConfigurator.CurrentItem.targets),
                timedOut = output.Response.TimedOut,
                buttonPresses = martOutput?.ButtonPresses ?? new List<SomListeningResponseOutput.ButtonPress>(),
                tappedInstruments = martOutput?.TappedInstruments ?? new List<string>(),
                startTime = output.Response.StartTime,
                endTime = output.Response.ResponseTime
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            // Relies on EvaluateTrial having built a MARTTaskTrialResult.
            var result = (MARTTaskTrialResult)trialResult;
            return new SomTaskFeedbackProperties { TimedOut = result.timedOut, IsCorrect = result.isCorrect };
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // Must run before the HasNoMoreTrials and CurrentItem reads. The cast assumes the
            // infinite sequence algorithm, and the configurator gets the last output and result
            // with the index.
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            if (_itemConfigurator.HasNoMoreTrials)
            {
                // The configurator has run out, so no trial is returned.
                return null;
            }

            MARTTaskItemConfig item = _itemConfigurator.CurrentItem;
            // Only the first clip set is used, so stimulusItems needs at least one entry or
            // indexing throws. A trial without a stimulus view skips this step.
            currentTrial.StimulusView()?.SetConfig(new MARTTaskStimulusViewConfig
            {
                IsTutorial = _taskConfig.TutorialMode,
                Instructions = item.instructions,
                ClipSet = item.stimulusItems[0],
                AllowEarlyFadeOut = _taskConfig.EndTrialEarlyForSingleTap,
                EarlyFadeOutDuration = (float)_taskConfig.EndTrialEarlyFadeOutDuration
            });
            currentTrial.ResponseView()?.SetConfig(new MARTTaskResponseViewConfig
            {
                IsTutorial = _taskConfig.TutorialMode,
                Buttons = item.buttons,
                ExpectedTapCount = item.targets.Count,
                EndTrialEarlyForSingleTap = _taskConfig.EndTrialEarlyForSingleTap,
                FeedbackDuration = _taskConfig.TimingConfig.feedbackDuration
            });
            return currentTrial;
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            var logger = (MARTTaskTrialLogger)TrialLogger;
            // Set on every trial before AddResults so the logger reads the current item.
            logger.ItemConfigurator = _itemConfigurator;
            logger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            ((MARTTaskTrialLogger)TrialLogger).EndTrialLogger();
            // The trial log is closed first, then the summary is written from the accumulator's
            // totals.
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }
}
