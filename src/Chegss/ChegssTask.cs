/*
 * Runs the trial loop for this task. Each step asks the item configurator for the next item,
 * decides whether to stop, reports the previous correctness to the adaptive difficulty algorithm,
 * and pushes new configs into the trial and its views. After a trial runs, its sequence output
 * becomes a ChegssTaskTrialResult scored by the dataset's evaluator. That result goes to the trial
 * logger and the accumulator, each of which is given the configurator and config first. When the
 * standard algorithm is in use, noise volume follows the difficulty level.
 */
using EFMat;
using Chegss;
using DG.Tweening;
using Algorithm.AdaptiveDifficultyAlgorithm;
using NewMuri.Core;
using SimpleStimulusResponse.PART.StageInfoOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using Stimuli;
using TaskPattern;
using UnityEngine;
using TaskAccumulator = EFMat.EFMatAccumulator;

namespace Chegss
{
    public class ChegssTask : CoreTask
    {

        private ChegssItemConfigurator _itemConfigurator => ItemConfigurator as ChegssItemConfigurator;
        private ChegssTaskConfig _taskConfig => Config as ChegssTaskConfig;

        /// <summary>
        /// Expects a string SimpleResponseTrialSequenceOutput, which is what this task's sequence
        /// controllers build; the explicit cast throws for any other type. A timed-out trial
        /// records an empty response, and IsCorrect blanks the value the same way.
        /// </summary>
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            CoreSequence.SimpleResponseTrialSequenceOutput<string> output =
                (CoreSequence.SimpleResponseTrialSequenceOutput<string>)SequenceOutput(trialOutput);

            return new ChegssTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime ,
                responseStartTime = output.Response.StartTime,
                responseStartTimeHW = output.Response.StartTimeHardware,
                responseTime = output.Response.ResponseTime,
                responseTimeHW = output.Response.ResponseTimeHardware,
                response = output.Response.TimedOut ? "" : output.Response.Value,
                isCorrect = IsCorrect(output.Response.Value, output.Response.TimedOut),
                timedOut = output.Response.TimedOut,
                correctResponse = _itemConfigurator.Trial.correctResponse,
            };
        }

        /// <summary>
        /// Scores through the dataset's evaluator against the current trial from the item
        /// configurator. A timeout is scored as the empty string whatever value the response step
        /// held, and that is also the correct response of every item with CorrectTimeOut set.
        /// </summary>
        private bool IsCorrect(string selectedValue, bool timedOut)
        {
            if (timedOut)
            {
                selectedValue = "";
            }
            return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.Trial, selectedValue);
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            ChegssTaskTrialResult chegssTaskSpecificResult = trialResult as ChegssTaskTrialResult;

            return new ChegssFeedbackProperties
            {
                isCorrect = chegssTaskSpecificResult.isCorrect,
                isTimeout = chegssTaskSpecificResult.timedOut,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig
            };
        }

        /// <summary>
        /// Updates the item configurator first, using the infinite-sequence index and the previous
        /// output and result, so the checks and configs below all see the new item. Returns null to
        /// end the task, or the same trial object reconfigured.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.UpdateConfiguration(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult,
            });
            
            // terminate after n Trials
            if (((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex == _taskConfig.terminateAfterNTrials && _taskConfig.terminateAfterNTrials > 0 && !_taskConfig.useDifficultyAlgorithm)
            {
                // Example: with terminateAfterNTrials at 20, the task stops when the sequence
                // index reaches 20. A value below 1, or an active difficulty algorithm, skips this
                // check and leaves ending the task to the configurator.
                return null;
            }

            // default termination mechanism by itemconfigurator
            if (!_itemConfigurator.HasTrial)
            {
                return null;
            }

            if (_taskConfig.useDifficultyAlgorithm && TrialResult != null)
            {
                // This runs only when another trial follows, and before DifficultyVolumeHelper is
                // reached through NextStimulusViewConfig below. The null check skips it when no
                // result is held yet.
                _taskConfig.difficultyAlgorithm.SubmitTrialResult(((ChegssTaskTrialResult)TrialResult).isCorrect);
            }

            // The trial config comes first, then the response and stimulus views; a missing view
            // is skipped.
            currentTrial.Configure(NextTrialConfig());
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
            return currentTrial;
        }

        protected virtual ChegssTaskTrialConfig NextTrialConfig()
        {
            // CorrectTimeOut is true exactly when the item's correct response is the empty string,
            // the same value a timed-out response is scored as.
            return new ChegssTaskTrialConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig,
                CorrectResponse = _itemConfigurator.Trial.correctResponse,
                CorrectTimeOut = (_itemConfigurator.Trial.correctResponse == "")
            };
        }

        protected virtual ChegssStimulusViewConfig NextStimulusViewConfig()
        {
            return new ChegssStimulusViewConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig,
                stimulusOptions = _taskConfig.StimulusOptions,
                noiseVolume = DifficultyVolumeHelper()
            };
        }

        protected virtual ChegssResponseViewConfig NextResponseViewConfig()
        {
            // Copies the response settings from the task config; the opacities are stored as
            // double and narrowed to float here.
            return new ChegssResponseViewConfig
            {
                itemConfig = _itemConfigurator.Stim,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig,
                enabledButtonAlpha = (float)_taskConfig.enabledResponseButtonOpacity,
                disabledButtonAlpha = (float)_taskConfig.disabledResponseButtonOpacity,
                feedbackSettings = _taskConfig.feedbackSettings,
                useFeedbackContinueButton = _taskConfig.useFeedbackContinueButton,
                useSubmitButton = _taskConfig.useSubmitButton,
                submitButtonText = _taskConfig.submitButtonText,
                enableSkip = _taskConfig.enableSkip,
                skipKey = _taskConfig.skipButtonKey,
                responseOptions = _taskConfig.ResponseOptions,
            };
        }

        protected override void SetupLoggers()
        {

            TrialLogger.startTime = OldEFMatPresentationTime;
            TrialLogger.logName = "Chegss";

            TaskSummaryLogger.startTime = OldEFMatPresentationTime;
            TaskSummaryLogger.logName = "Chegss";

            // A null config or null meta leaves the stage info, the reaction-time flag and the
            // scripting context unset, while the names and start times above still apply.
            PartLoggingMeta chegssLoggingMeta = (PartLoggingMeta)_taskConfig?.LoggingMeta;

            if (chegssLoggingMeta is null)
            {
                return;
            }
            
            TrialLogger.serializedStageInfo = chegssLoggingMeta.serializedBatteryStageInfo;
            TrialLogger.includeFeedbackTimeInReactionTime = chegssLoggingMeta.includeFeedbackTimeInReactionTime;

            TaskSummaryLogger.serializedScriptContext = chegssLoggingMeta.serializedScriptingContext;
        }

        /// <summary>
        /// The trial logger receives the current configurator and config before each AddResults
        /// call.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((ChegssTrialLogger)TrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// As with the trial logger, the accumulator gets the config and configurator before every
        /// AddResults.
        /// </summary>
        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((ChegssAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            ((ChegssAccumulator)TaskAccumulator).SetConfigurator(_itemConfigurator);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// The summary is built from the accumulator's output, so all results must be added before
        /// this runs.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            TrialLogger.EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }

        /// <summary>
        /// Maps the standard algorithm's difficulty to a volume on a straight line from
        /// MinimumVolume at difficulty 1 to 1 at MaximumDifficulty. Example: MinimumVolume 0.2 and
        /// MaximumDifficulty 5 give slope 0.8 / 4 = 0.2 and intercept 0.2 - 0.2 = 0, so difficulty
        /// 3 yields 0.6. In every other case the configured noiseVolume is returned.
        /// </summary>
        protected float DifficultyVolumeHelper()
        {
            if (_taskConfig.useDifficultyAlgorithm && _taskConfig.difficultyAlgorithm is ChegssStandardAlgorithm)
            {
                // linear equation that goes through (1, MIN_VOLUME) and (max_difficulty, 1)
                // y = slope * x + intercept
                double slope = (1 - (((ChegssStandardAlgorithm) _taskConfig.difficultyAlgorithm).MinimumVolume))
                    / (((ChegssStandardAlgorithm) _taskConfig.difficultyAlgorithm).MaximumDifficulty - 1);
                double intercept = ((ChegssStandardAlgorithm) _taskConfig.difficultyAlgorithm).MinimumVolume - slope;

                return (float)(slope * ((ChegssStandardAlgorithm) _taskConfig.difficultyAlgorithm).Difficulty + intercept);
            }

            //else
            return _taskConfig.noiseVolume;
        }
    }
}
