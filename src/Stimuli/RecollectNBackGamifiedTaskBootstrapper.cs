/*
 * Builds, starts and finishes a gamified Recollect n-back task from a CoreNBackTaskStageInfo
 * stage. CreateController reads the stage into a CoreNBackTaskConfig and stores it in the
 * taskConfig field. ApplyInputs then adjusts that config's difficulty algorithm, and the config is
 * wrapped in a RecollectNBackGamifiedTaskController. StartController later hands the same stored
 * config to GameSceneManager, so CreateController must run first. BeforeCreateController loads the
 * shared sound bundle, and OnTaskFinished releases it after copying results and, when enabled,
 * algorithm state back into the stage.
 */
using System;
using System.Linq;
using BGC.Audio;
using BGC.IO;
using BGC.Parameters;
using BGC.Utility;
using LightJson;
using UnityEngine;
using TaskPattern;
using System.Collections.Generic;
using RecollectGamifiedTask;
using CoreNBack;
using Algorithm.AdaptiveDifficultyAlgorithm;
using EFMat;

namespace Stimuli {
    public class RecollectNBackGamifiedTaskBootstrapper : GeneralTaskBootstrapper {
        /// <summary>
        /// Set by CreateTaskConfig and read by StartController. ApplyInputs edits this same object,
        /// so its changes reach the running task.
        /// </summary>
        protected CoreNBackTaskConfig taskConfig;

        /// <summary>
        /// Serializes the stage and the scripting context at the moment the config is built.
        /// </summary>
        private EFMatLoggingMeta GetLoggingMeta() {
            return new EFMatLoggingMeta {
                serializedBatteryStageInfo = this.dci.Serialize(),
                serializedScriptingContext = this.scriptContext.Serialize(),
            };
        }

        /// <summary>
        /// Maps the stage settings onto a new config and also assigns it to the taskConfig field,
        /// so each call replaces the stored config.
        /// </summary>
        private CoreNBackTaskConfig CreateTaskConfig() {
            var casted = this.dci as CoreNBackTaskStageInfo;
            // Default stimulus set for each stimulus type, used only when the stage's own set key
            // is null or empty.
            var stimSetMap = new Dictionary<CoreNBackDatasetItem.StimType, string> { 
                { CoreNBackDatasetItem.StimType.Veggies, "example"},
                { CoreNBackDatasetItem.StimType.Animals, "animals"},
                { CoreNBackDatasetItem.StimType.Vehicles, "cars"}
            };
            // A non-assessment stage with practice or remedial enabled is only logged as an error;
            // the config is still built with those flags.
            if (casted.TaskOnlyType != CoreNBackTaskConfig.TaskOnlyType.Assessment
                && (casted.EnableRemedial || casted.EnablePractice)){
                Debug.LogError("Current only Assessment tasks are supported for Recollect NBack Task");
            }
            // Indexing throws KeyNotFoundException for a stimulus type outside these three
            // entries, even when the stage supplies its own set key.
            var stimSetKey = stimSetMap[casted.StimType];
            // Saved algorithm state is loaded only when saving is on and reset is off; otherwise
            // the config gets a default JsonValue. The fixed trial lists are comma-separated
            // integers, so "3, 5,,7" is split, trimmed and filtered to [3, 5, 7]. A blank string
            // gives null, and a non-integer entry makes int.Parse throw FormatException. The trial
            // timeout is a constant here rather than a stage setting.
            this.taskConfig = casted != null ? 
                    new CoreNBackTaskConfig {
                        LoggingMeta = GetLoggingMeta(),
                        taskOnlyType = casted.TaskOnlyType,
                        tutorialMode = casted.TutorialMode,
                        enablePractice = casted.EnablePractice,
                        enableRemedial = casted.EnableRemedial,
                        stimulusSetKey = String.IsNullOrEmpty(casted.StimulsSetKey) ? stimSetKey : casted.StimulsSetKey,
                        stimType = casted.StimType,
                        numTrials = casted.NumTrials,
                        numTargets = casted.NumTargets,
                        numLures = casted.NumLures,
                        numItemsInStimSet = casted.NumItemsInStimSet,
                        TimingConfig = new CoreNBackTimingConfig{
                            trialTimeoutTime = 99999f,
                            feedbackLingerDuration = (float)casted.FeedbackLingerDuration,
                            itiAfterFeedback = (float)casted.ITIAfterFeedback,
                        },
                        difficultyAlgorithm = casted.Algorithm,
                        serializedAlgorithmState = !casted.SaveAlgorithmState || casted.ResetAlgorithmState ? default(JsonValue) : GetSavedAlgorithmState(casted.AlgorithmStateKey),
                        fixedPracticeTrials = !String.IsNullOrWhiteSpace(casted.FixedPracticeTrials) ? casted.FixedPracticeTrials.Split(',').Select(x => x.Trim()).Where(x => !String.IsNullOrWhiteSpace(x)).Select(int.Parse).ToList() : null,
                        fixedRemedialTrials = !String.IsNullOrWhiteSpace(casted.FixedRemedialTrials) ? casted.FixedRemedialTrials.Split(',').Select(x => x.Trim()).Where(x => !String.IsNullOrWhiteSpace(x)).Select(int.Parse).ToList() : null,
                        fixedTutorialTrials = !String.IsNullOrWhiteSpace(casted.FixedTutorialTrials) ? casted.FixedTutorialTrials.Split(',').Select(x => x.Trim()).Where(x => !String.IsNullOrWhiteSpace(x)).Select(int.Parse).ToList() : null,
                        DifficultyChange = SetDifficultyChangeProperties(),
                        StimSizeScale = casted.StimSizeScale,
                        ShowAssessmentFeedback = casted.ShowAssessmentFeedback,
                        showFeedbackSquare = casted.ShowFeedbackSquare,
                        SessionTimedTaskProperties = casted.SessionTimedTaskProperties,
                        ShowSessionDebugInfo = casted.ShowSessionDebug
                    } : this.CreateDefaultTaskConfig();
            return this.taskConfig;
        }

        /// <summary>
        /// Publishes TutorialRemedialLimit as an int resource under the
        /// RecollectNBackGamifiedTaskStageInfo context id. The gamified properties must be
        /// RecollectCommonGameProperties, or the cast throws InvalidCastException.
        /// </summary>
        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo) {
            GlobalServiceProvider.AddResourceToContext<int>(GlobalServiceProvider.GetContextId<RecollectNBackGamifiedTaskStageInfo>(), "tutorialRemedialLimit", ((RecollectCommonGameProperties)((IGamifiedTaskStageInfo)stageInfo).GamifiedProperties).TutorialRemedialLimit);
        }

        /// <summary>
        /// Copies the stage's n-back difficulty change settings.
        /// </summary>
        protected virtual CoreNBackDifficultyChange SetDifficultyChangeProperties() {
            // Reads the stage's DifficultyChangeProperties, which must be non-null, and
            // initializes the copy before returning it.
            var casted = this.dci as CoreNBackTaskStageInfo;
            return new CoreNBackDifficultyChange() {
                TargetDifficulties = casted.DifficultyChangeProperties.TargetDifficulties,
                TriggerOnAnyChange = casted.DifficultyChangeProperties.TriggerOnAnyChange,
                DifficultyChangedBehavior =  casted.DifficultyChangeProperties.DifficultyChangedBehavior
            }.Initialize(1);
        }

        /// <summary>
        /// Fallback values: 40 trials with 12 targets and 12 lures from a six-item "example" set,
        /// practice and remedial on, and a standard progression algorithm starting at difficulty 2
        /// and capped at 15.
        /// </summary>
        private CoreNBackTaskConfig CreateDefaultTaskConfig() {
            return new CoreNBackTaskConfig {
                LoggingMeta = this.GetLoggingMeta(),
                taskOnlyType = CoreNBackTaskConfig.TaskOnlyType.None,
                tutorialMode = false,
                enablePractice = true,
                enableRemedial = true,
                stimulusSetKey = "example",
                numTrials = 40,
                numTargets = 12,
                numLures = 12,
                numItemsInStimSet = 6,
                difficultyAlgorithm = new CoreNBackStandardProgressionMaxErrorsAlgorithm {
                    StartingDifficulty = 2,
                    MaximumDifficulty = 15,
                    TrialsPerLevel = 2,
                    MaximumErrorsToAdvance = 2,
                    AlwaysAdvancedToDifficulty = 4,
                    ShortCircuiting = false,
                },
                TimingConfig = new CoreNBackTimingConfig {
                    trialTimeoutTime = 2.5f,
                    feedbackLingerDuration = 0.3f,
                    itiAfterFeedback = 0.2f,
                },
            };
        }
        /// <summary>
        /// Overwrites the algorithm's starting difficulty with the stage's value when the algorithm
        /// is one of four known types; any other type is left untouched. For the staircase,
        /// online-weighted and recency-weighted types, it also passes NumTrials to the termination
        /// rule's trial count override when that rule exists. Each block is braced so the same
        /// variable name can be reused.
        /// </summary>
        protected virtual void ApplyInputs(CoreNBackTaskConfig taskConfig) {
            var casted = this.dci as CoreNBackTaskStageInfo;
            {
                var algorithm = taskConfig.difficultyAlgorithm as CoreNBackStandardProgressionMaxErrorsAlgorithm;
                if (algorithm != null) {
                    algorithm.StartingDifficulty = casted.StartingDifficulty;
                }
            }
            {
                var algorithm = taskConfig.difficultyAlgorithm as CoreNBackSimpleStaircaseAlgorithm;
                if (algorithm != null) {
                    algorithm.StartingDifficulty = casted.StartingDifficulty;
                    var terminationRule = algorithm.TerminationRule;
                    if (terminationRule != null) {
                        terminationRule.SetTrialCountOverride(casted.NumTrials);
                    }
                }
            }
            {
                var algorithm = taskConfig.difficultyAlgorithm as CoreNBackOnlineWeightedAlgorithm;
                if (algorithm != null) {
                    algorithm.StartingDifficulty = casted.StartingDifficulty;
                    var terminationRule = algorithm.TerminationRule;
                    if (terminationRule != null) {
                        terminationRule.SetTrialCountOverride(casted.NumTrials);
                    }
                }
            }
            {
                var algorithm = taskConfig.difficultyAlgorithm as CoreNBackRecencyWeightedAlgorithm;
                if (algorithm != null) {
                    algorithm.StartingDifficulty = casted.StartingDifficulty;
                    var terminationRule = algorithm.TerminationRule;
                    if (terminationRule != null) {
                        terminationRule.SetTrialCountOverride(casted.NumTrials);
                    }
                }
            }
        }

        /// <summary>
        /// The config must be built and stored before ApplyInputs edits it in place, and only then
        /// is the controller configured with it.
        /// </summary>
        protected override ITaskController CreateController() {
            var taskConfigLocal = this.CreateTaskConfig();
            this.ApplyInputs(taskConfigLocal);
            // The progression feedback screen is shown only when the gamified properties are not
            // marked as tutorial. View elements that are not CoreNBackTaskControllerViewElements
            // arrive as null.
            var gmd = (RecollectCommonGameProperties)((IGamifiedTaskStageInfo)this.dci).GamifiedProperties;

            return new RecollectNBackGamifiedTaskController()
                .Configure(new CoreNBackTaskControllerConfig {
                    viewElements = this.dch as CoreNBackTaskControllerViewElements,
                    taskConfig = taskConfigLocal,
                    useProgressionFeedbackScreen = !gmd.IsTutorial,
                });

        }
        /// <summary>
        /// Initializes the stage's parameters from the scripting context and loads the shared sound
        /// bundle that OnTaskFinished releases.
        /// </summary>
        protected override void BeforeCreateController() {
            this.dci.InitializeParameters(this.scriptContext);
            RecollectCommonGameProperties.staticSoundBundle.LoadBundle();
        }
        protected override void StartController() {
            // Passes the stage, the stored config, the controller, FinishTask as the completion
            // callback and the mode panel's confirmed-quit handler to GameSceneManager.
            GameSceneManager.BeginTask(this.dci as IGamifiedTaskStageInfo, this.taskConfig, this.controller, FinishTask, modePanel.OnConfirmedQuit);
        }

        protected override void OnTaskFinished() {
            // When the output is not a CoreNBackTaskOutput, no stage or script context outputs are
            // written. Algorithm state saving and bundle release still run.
            var casted = (this.controller as CoreNBackTaskController).TaskOutput() as CoreNBackTaskOutput;
            if (casted != null) {
                this.SaveOutputs(casted);
            }
            var myStageInfo = this.dci as CoreNBackTaskStageInfo;
            if (myStageInfo.SaveAlgorithmState) {
                SaveAlgorithmState(myStageInfo.Algorithm, myStageInfo.AlgorithmStateKey);
            }
            RecollectCommonGameProperties.staticSoundBundle.ReleaseBundle(true);
        }

        /// <summary>
        /// Copies the error count and the current and highest difficulty into the stage. For a
        /// recency-weighted algorithm it also records current accuracy, then pushes the stage
        /// outputs into the scripting context.
        /// </summary>
        protected virtual void SaveOutputs(CoreNBackTaskOutput taskOutput) {
            var myStageInfo = this.dci as CoreNBackTaskStageInfo;
            myStageInfo.ErrorCountOut = taskOutput.ErrorCount;
            myStageInfo.CurrentDifficultyOut = taskOutput.CurrentDifficulty;
            myStageInfo.HighestDifficultyOut = taskOutput.HighestDifficulty;
            if ((myStageInfo.Algorithm as CoreNBackRecencyWeightedAlgorithm) != null) {
                ((myStageInfo.Algorithm as CoreNBackRecencyWeightedAlgorithm)).AccuracyOut = ((myStageInfo.Algorithm as CoreNBackRecencyWeightedAlgorithm)).CurrentAccuracy;
            }
            myStageInfo.PopulateScriptContextOutputs(this.scriptContext);
        }

        public override void AbortTask(Action finishCallback) {
            GameSceneManager.AbortTask(finishCallback);
        }

    }
}
