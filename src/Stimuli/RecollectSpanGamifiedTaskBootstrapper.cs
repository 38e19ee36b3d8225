/*
 * Builds, starts and finishes a gamified Recollect span task from a RecollectSpanTaskStageInfo
 * stage. CreateTaskConfig copies the stage's timing, algorithm, sequence, distractor and
 * custom-trial settings into a RecollectSpanTaskConfig and stores it in the taskConfig field,
 * which StartController hands to GameSceneManager. CreateController applies a positive starting
 * difficulty to the algorithm before configuring a RecollectSpanGamifiedTaskController.
 * OnTaskFinished copies results and, when enabled, algorithm state back to the stage.
 */
using System;
using BGC.Audio;
using BGC.IO;
using BGC.Parameters;
using BGC.Utility;
using LightJson;
using UnityEngine;
using TaskPattern;
using RecollectGamifiedTask;
using RecollectSpan;
using EFMat;

namespace Stimuli {
    public class RecollectSpanGamifiedTaskBootstrapper : GeneralTaskBootstrapper {
        /// <summary>
        /// Holds the config from the most recent CreateTaskConfig call; StartController passes this
        /// field on.
        /// </summary>
        protected RecollectSpanTaskConfig taskConfig;

        private EFMatLoggingMeta GetLoggingMeta() {
            return new EFMatLoggingMeta {
                serializedBatteryStageInfo = this.dci.Serialize(),
                serializedScriptingContext = this.scriptContext.Serialize(),
            };
        }

        /// <summary>
        /// Unlike the n-back bootstrapper, this uses the stage's set key as is, with no default for
        /// each stimulus type.
        /// </summary>
        private RecollectSpanTaskConfig CreateTaskConfig() {
            var casted = this.dci as RecollectSpanTaskStageInfo;
            // Saved algorithm state is loaded only when saving is on and reset is off. The trial
            // timeout and timed-out feedback time are constants here; every other timing value is
            // converted from the stage's value to float.
            this.taskConfig = casted != null ? 
                    new RecollectSpanTaskConfig {
                        taskOnlyType = casted.TaskOnlyType,
                        tutorialMode = casted.TutorialMode,
                        enablePractice = casted.EnablePractice,
                        enableRemedial = casted.EnableRemedial,
                        LoggingMeta=this.GetLoggingMeta(),
                        stimulusSetKey = casted.StimulusSetKey,
                        TimingConfig = new RecollectSpanTimingConfig {
                            trialTimeoutTime = 9999,
                            feedbackTime = (float)casted.FeedbackTime,
                            feedbackLingerDuration = (float)casted.FeedbackLingerDuration,
                            baseResponseTimeLimit = (float)casted.BaseResponseTimeLimit,
                            additionalTimeForEachItem = (float)casted.AdditionalTimeForEachItem,
                            encodeTime = (float)casted.EncodeTime,
                            isiTime = (float)casted.ISITime,
                            timedoutFeedbackTime = 0.5f,
                            useComplexTimeLimit = casted.UseComplexTimeLimit,
                            complexTimeLimit = (float)casted.ComplexTimeLimit
                        },
                        difficultyAlgorithm = casted.Algorithm,
                        serializedAlgorithmState = !casted.SaveAlgorithmState || casted.ResetAlgorithmState ? default(JsonValue) : GetSavedAlgorithmState(casted.AlgorithmStateKey),
                        startingDifficulty = casted.StartingDifficulty,
                        sequencesType = casted.Sequence,
                        usingRemedial = casted.UsingRemedial,
                        practiceErrorsForRemedial = casted.PracticeErrorsForRemedial,
                        backSpaceLimit = casted.BackSpaceLimit,
                        customPracticeTrials = casted.CustomPracticeTrials,
                        customRemedialTrials = casted.CustomRemedialTrials,
                        customTutorialTrials = casted.CustomTutorialTrials,
                        useDistractors = casted.UseDistractors,
                        minDistractors = casted.MinDistractors,
                        maxDistractorsBase = casted.MaxDistractorsBase,
                        maxDistractorsRatio = casted.MaxDistractorsRatio,
                        useComplex = casted.UseComplex,
                        useComplexTapping = casted.UseComplexTapping,

                        SessionTimedTaskProperties = casted.SessionTimedTaskProperties,
                        ShowSessionDebugInfo = casted.ShowSessionDebug
                    } : this.CreateDefaultTaskConfig();
            return this.taskConfig;
        }

        /// <summary>
        /// Fallback values: tutorial mode on, practice and remedial on, starting difficulty 2 with
        /// a standard algorithm capped at 15, and no predetermined sequences. One practice error
        /// triggers remedial, and one backspace is allowed.
        /// </summary>
        private RecollectSpanTaskConfig CreateDefaultTaskConfig() {
            return new RecollectSpanTaskConfig() {
                taskOnlyType = RecollectSpanTaskConfig.TaskOnlyType.None,
                tutorialMode = true,
                enablePractice = true,
                enableRemedial = true,
                LoggingMeta = this.GetLoggingMeta(),
                stimulusSetKey = "example",
                TimingConfig = new RecollectSpanTimingConfig {
                    feedbackTime = 2.0f,
                    feedbackLingerDuration = 1.0f,
                    trialTimeoutTime = 15.0f,
                    encodeTime = 2.0f,
                    isiTime = 1.0f,
                    timedoutFeedbackTime = 1f,
                },
                difficultyAlgorithm = new RecollectSpanStandardAlgorithm {
                    StartingDifficulty = 2,
                    MaximumDifficulty = 15,
                    TrialsPerLevel = 2,
                    MinimumCorrectToAdvance = 1,
                    AlwaysAdvancedToDifficulty = 4,
                    ShortCircuiting = false,
                },
                startingDifficulty = 2,
                sequencesType = new NoPredeterminedSequences(),
                usingRemedial = true,
                practiceErrorsForRemedial = 1,
                backSpaceLimit = 1,
                customPracticeTrials = "",
                customRemedialTrials = "",
            };
        }
        protected override ITaskController CreateController() {
            var taskConfigLocal = this.CreateTaskConfig();
            // A starting difficulty of zero or below is not applied, so the algorithm keeps its
            // own starting value. For example, 3 is passed as the algorithm input, while 0 is
            // ignored.
            if (this.ValidInputs(taskConfigLocal)) {
                taskConfigLocal.difficultyAlgorithm.ApplyAlgorithmInput(new Algorithm.AdaptiveDifficultyAlgorithm.IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput(taskConfigLocal.startingDifficulty));
            }
            // The gamified properties must be RecollectCommonGameProperties, or the cast throws
            // InvalidCastException. Tutorial properties turn the progression feedback screen off.
            var gmd = (RecollectCommonGameProperties)((IGamifiedTaskStageInfo)this.dci).GamifiedProperties;
            // The result of Configure is cast with as, so a controller of another type reaches the
            // caller as null.
            return new RecollectSpanGamifiedTaskController()
                .Configure(new RecollectSpanTaskControllerConfig {
                    viewElements = this.dch as RecollectSpanTaskControllerViewElements,
                    taskConfig = this.CreateTaskConfig(),
                    useProgressionFeedbackScreen = !gmd.IsTutorial
                }) as RecollectSpanTaskController;

        }

        protected override void StartController() {
            GameSceneManager.BeginTask(this.dci as IGamifiedTaskStageInfo, this.taskConfig, this.controller, FinishTask, modePanel.OnConfirmedQuit);
        }

        /// <summary>
        /// Script context outputs are populated even when no RecollectSpanTaskOutput was produced.
        /// When one was, SaveOutputs has already populated them once. The final log reports the
        /// session's repeat and continue flags.
        /// </summary>
        protected override void OnTaskFinished() {
            var casted = (this.controller as RecollectSpanTaskController).TaskOutput() as RecollectSpanTaskOutput;
            if (casted != null) {
                this.SaveOutputs(casted);
            }
            var myStageInfo = this.dci as RecollectSpanTaskStageInfo;
            if (myStageInfo.SaveAlgorithmState) {
                SaveAlgorithmState(myStageInfo.Algorithm, myStageInfo.AlgorithmStateKey);
            }
            myStageInfo.PopulateScriptContextOutputs(this.scriptContext);
            UnityEngine.Debug.Log($"PolyRules timed session: repeat={myStageInfo.SessionTimedTaskProperties.ShouldRepeat} continue={myStageInfo.SessionTimedTaskProperties.ShouldContinueSession}");
        }

        /// <summary>
        /// Copies the error count and the current and highest difficulty from the task output into
        /// the stage before publishing them to the scripting context.
        /// </summary>
        protected virtual void SaveOutputs(RecollectSpanTaskOutput taskOutput) {
            var myStageInfo = this.dci as RecollectSpanTaskStageInfo;
            myStageInfo.ErrorCountOut = taskOutput.ErrorCount;
            myStageInfo.CurrentDifficultyOut = taskOutput.CurrentDifficulty;
            myStageInfo.HighestDifficultyOut = taskOutput.HighestDifficulty;
            myStageInfo.PopulateScriptContextOutputs(this.scriptContext);
        }

        /// <summary>
        /// Accepts the config only when its starting difficulty is positive; no other field is
        /// checked.
        /// </summary>
        private bool ValidInputs(RecollectSpanTaskConfig taskConfig) {
            if (taskConfig.startingDifficulty <= 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Delegates aborting to GameSceneManager with the caller's finish callback.
        /// </summary>
        public override void AbortTask(Action finishCallback) {
            GameSceneManager.AbortTask(finishCallback);
        }

    }
}
