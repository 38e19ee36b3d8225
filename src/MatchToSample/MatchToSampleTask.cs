/*
 * NextTrial feeds the previous result to the difficulty algorithm, applies the trial cap, then has
 * the item configurator pick a trial and hands its Stim to the trial and both views. EvaluateTrial
 * turns the sequence output into a MatchToSampleTaskTrialResult, which drives feedback, logging
 * and accumulation. The logger and accumulator get the configurator before each result. They see
 * the evaluated trial as long as they run before the next NextTrial replaces it.
 */
using CoreSequence;
using NewMuri.Core;
using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// Runs one phase's match-to-sample trials. With the difficulty algorithm on, each trial is
    /// drawn at the algorithm's level, the previous answer moving it first, and the phase ends when
    /// the algorithm ends or a level has no trials; without it, the trials come in the dataset's
    /// order until they run out or terminateAfterNTrials (above 0) have run. A response counts
    /// when it is the trial's correct response; a timed-out trial is scored and logged as "".
    /// </summary>
    public class MatchToSampleTask : CoreTask
    {
        private MatchToSampleItemConfigurator _itemConfigurator => ItemConfigurator as MatchToSampleItemConfigurator;
        private MatchToSampleTaskConfig _taskConfig => Config as MatchToSampleTaskConfig;

        /// <summary>
        /// With the flag on but no algorithm, trials run in dataset order under the trial cap.
        /// </summary>
        private bool Adaptive => _taskConfig.useDifficultyAlgorithm && _taskConfig.difficultyAlgorithm != null;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = (SimpleResponseTrialSequenceOutput<string>)SequenceOutput(trialOutput);
            // The evaluator trims and ignores case, so a timed-out trial scores correct only when
            // correctResponse is empty or whitespace.
            string response = output.Response.TimedOut ? "" : output.Response.Value;
            return new MatchToSampleTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = output.Response.StartTime,
                responseStartTimeHW = output.Response.StartTimeHardware,
                responseTime = output.Response.ResponseTime,
                responseTimeHW = output.Response.ResponseTimeHardware,
                response = response,
                isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.Trial, response),
                timedOut = output.Response.TimedOut,
                correctResponse = _itemConfigurator.Trial.correctResponse
            };
        }

        /// <summary>
        /// The cast expects the result built by EvaluateTrial; the practice view reads
        /// feedbackDuration from this timing.
        /// </summary>
        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = (MatchToSampleTaskTrialResult)trialResult;
            return new MatchToSampleFeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as MatchToSampleTimingConfig
            };
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            int trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex;
            // Submission is skipped while TrialResult is null, so such a call draws at the
            // algorithm's current level. A false return from SubmitTrialResult ends the phase
            // before another trial is drawn.
            if (Adaptive && TrialResult != null &&
                !_taskConfig.difficultyAlgorithm.SubmitTrialResult(((MatchToSampleTaskTrialResult)TrialResult).isCorrect))
            {
                return null;
            }
            // With terminateAfterNTrials 10, the first call whose SequenceIndex is 10 or more ends
            // the phase; 0 or less means no cap.
            if (!Adaptive && _taskConfig.terminateAfterNTrials > 0 && trialIndex >= _taskConfig.terminateAfterNTrials)
            {
                return null;
            }
            // Adaptive runs ask for the algorithm's Difficulty as the level; otherwise null takes
            // the dataset's next trial in order.
            _itemConfigurator.UpdateConfiguration(Adaptive ? _taskConfig.difficultyAlgorithm.Difficulty : (int?)null);
            // A level with no trials or an exhausted dataset ends the phase here instead of
            // running an empty trial.
            if (!_itemConfigurator.HasTrial)
            {
                return null;
            }

            var timing = _taskConfig.TimingConfig as MatchToSampleTimingConfig;
            // CorrectTimeOut is set only for an exactly empty correctResponse, the trials where
            // giving no answer is right.
            currentTrial.Configure(new MatchToSampleTaskTrialConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = timing,
                CorrectResponse = _itemConfigurator.Trial.correctResponse,
                CorrectTimeOut = _itemConfigurator.Trial.correctResponse == "",
                disableResponseDuringStim = _taskConfig.disableResponseDuringStim
            });
            // Both views share the configurator's one Stim object, refilled in place on each
            // update; the null-conditional skips a trial that has no such view.
            currentTrial.ResponseView()?.SetConfig(new MatchToSampleResponseViewConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = timing,
                keyboardInputConfig = _taskConfig.KeyboardConfig,
                enabledButtonAlpha = (float)_taskConfig.enabledResponseButtonOpacity,
                disabledButtonAlpha = (float)_taskConfig.disabledResponseButtonOpacity,
                feedbackSettings = _taskConfig.feedbackSettings,
                useFeedbackContinueButton = _taskConfig.useFeedbackContinueButton,
                useSubmitButton = _taskConfig.useSubmitButton,
                submitButtonText = _taskConfig.submitButtonText,
                enableSkip = _taskConfig.enableSkip,
                skipKey = _taskConfig.skipButtonKey,
                responseOptions = _taskConfig.ResponseOptions
            });
            currentTrial.StimulusView()?.SetConfig(new MatchToSampleStimulusViewConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = timing,
                stimulusOptions = _taskConfig.StimulusOptions
            });
            return currentTrial;
        }

        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("MatchToSample", "MatchToSample", _taskConfig.LoggingMeta);
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((MatchToSampleTrialLogger)TrialLogger).SetConfigurator(_itemConfigurator);
            // The logger reads level and sample from the configurator's Trial, so the configurator
            // is set just before each result is logged.
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((MatchToSampleAccumulator)TaskAccumulator).SetConfigurator(_itemConfigurator);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }
    }
}
