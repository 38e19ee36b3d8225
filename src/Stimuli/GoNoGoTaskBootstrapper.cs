/*
 * Builds a go/no-go task stage from its stage info and saves the stage's results. CreateController
 * picks a simple reaction-time controller or the general controller from the runtime type of the
 * task parameters, and either path calls CreateTaskConfig. CreateTaskConfig copies the shared
 * termination settings into the per-mode rules, applies a skin that may replace the view elements
 * held in dch, and restores saved algorithm state. When the task finishes, OnTaskFinished writes
 * outputs to the script context and then stores the algorithm states under their keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using GoNoGo;
using LightJson;
using Skin;
using TaskPattern;
using UnityEngine;

namespace Stimuli
{
    public class GoNoGoTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Holds the config from the most recent CreateTaskConfig call; each call replaces it.
        /// </summary>
        protected GoNoGoTaskConfig taskConfig;

        /// <summary>
        /// Casts dci again on every access, so it throws InvalidCastException if dci is not a
        /// GoNoGoTaskStageInfo.
        /// </summary>
        protected GoNoGoTaskStageInfo gngStageInfo => (GoNoGoTaskStageInfo)dci;

        protected GoNoGoTaskConfig CreateTaskConfig()
        {
            // The general rules supply the trial-count and timer settings that are copied into the
            // two per-mode rule objects passed to the config.
            GoNoGoGeneralTerminationRules generalRules = gngStageInfo.TerminationRulesGeneral;
            GoNoGoPerformanceTerminationRules collectiblesRules = gngStageInfo.TerminationRulesCollectibles;
            GoNoGoPerformanceTerminationRules navRules = gngStageInfo.TerminationRulesNav;

            // Only the collectibles rules receive the trial-count settings. The nav rules keep
            // whatever trial-count values they already have.
            collectiblesRules.UseTrialCount = generalRules.UseTrialCount;
            collectiblesRules.ShowTrialCount = generalRules.ShowTrialCount;
            collectiblesRules.MaxTrialCount = generalRules.MaxTrialCount;

            // The chained assignment gives both rule objects the general value. For example, a
            // general TimerDuration of 60 sets both to 60.
            collectiblesRules.UseTimer = navRules.UseTimer = generalRules.UseTimer;
            collectiblesRules.ShowTimer = navRules.ShowTimer = generalRules.ShowTimer;
            collectiblesRules.TimerDuration = navRules.TimerDuration = generalRules.TimerDuration;

            // The override JSON is used only when its URL is not blank. Otherwise JsonValue.Null
            // is passed as DatasetSourceJsonOverride.
            JsonValue processedData = JsonValue.Null;
            if (!string.IsNullOrWhiteSpace(gngStageInfo.TrialDataOverride.URL))
            {
                processedData = gngStageInfo.TrialDataOverride.ProcessedData;
            }

            // This must run before the initializer below because it may replace dch, which the
            // initializer reads for DatasetSourceAssetSet.
            ApplySkin(gngStageInfo);

            // Saved algorithm state is loaded only when SaveAlgorithmState is true and
            // ResetAlgorithmState is false, and otherwise is default. Difficulty lists are parsed
            // from comma-separated strings, and double-valued stage settings are narrowed to
            // float.
            taskConfig = new GoNoGoTaskConfig
            {
                BuilderConfig = new GoNoGoTaskBuilderConfig(gngStageInfo, assessmentInfo, scriptContext),
                DatasetSourceAssetSet = ((GoNoGoTaskControllerViewElements)dch).dataSourceAsset,
                DatasetId = gngStageInfo.DatasetId,
                DatasetSourceJsonOverride = processedData,
                TaskParameters = gngStageInfo.TaskParameters,
                ItemSelector = gngStageInfo.ItemSelector,

                NumLanesAlgorithm = gngStageInfo.NumLanesAlgorithm,
                NumDirsAlgorithm = gngStageInfo.NumDirsAlgorithm,
                NavResponseDurationAlgorithm = gngStageInfo.NavResponseDurationAlgorithm,
                NavIntervalAlgorithm = gngStageInfo.NavIntervalAlgorithm,
                DiscriminabilityDifficultyAlgorithm = gngStageInfo.DiscriminabilityDifficultyAlgorithm,
                ResponseWindowAlgorithm = gngStageInfo.ResponseWindowAlgorithm,

                SerializedNumLanesAlgorithmState = gngStageInfo.SaveAlgorithmState && gngStageInfo.ResetAlgorithmState == false ? GetSavedAlgorithmState(gngStageInfo.NumLanesAlgorithmStateKey) : default,
                SerializedNumDirsAlgorithmState = gngStageInfo.SaveAlgorithmState && gngStageInfo.ResetAlgorithmState == false ? GetSavedAlgorithmState(gngStageInfo.NumDirsAlgorithmStateKey) : default,
                SerializedNavResponseDurationAlgorithmState = gngStageInfo.SaveAlgorithmState && gngStageInfo.ResetAlgorithmState == false ? GetSavedAlgorithmState(gngStageInfo.NavResponseDurationAlgorithmStateKey) : default,
                SerializedNavIntervalAlgorithmState = gngStageInfo.SaveAlgorithmState && gngStageInfo.ResetAlgorithmState == false ? GetSavedAlgorithmState(gngStageInfo.NavIntervalAlgorithmStateKey) : default,
                SerializedDiscriminabilityDifficultyAlgorithmState = gngStageInfo.SaveAlgorithmState && gngStageInfo.ResetAlgorithmState == false ? GetSavedAlgorithmState(gngStageInfo.DiscriminabilityDifficultyAlgorithmStateKey) : default,
                ResponseWindowAlgorithmState = gngStageInfo.SaveAlgorithmState && gngStageInfo.ResetAlgorithmState == false ? GetSavedAlgorithmState(gngStageInfo.ResponseWindowAlgorithmStateKey) : default,

                NumLanesDifficulties = SplitStringToIntList(gngStageInfo.NumLanesDifficulties),
                NumDirsDifficulties = SplitStringToIntList(gngStageInfo.NumDirsDifficulties),
                RandomizeNumDirs = gngStageInfo.RandomizeNumDirs,
                NumDirsDifficultiesMin = SplitStringToIntList(gngStageInfo.NumDirsDifficultiesMin),

                MinNavResponseDuration = (float)gngStageInfo.MinNavResponseDuration,
                MaxNavResponseDuration = (float)gngStageInfo.MaxNavResponseDuration,
                MinNavInterval = (float)gngStageInfo.MinNavInterval,
                MaxNavInterval = (float)gngStageInfo.MaxNavInterval,
                DiscriminabilityDifficultyConfig = gngStageInfo.DiscriminabilityDifficultyConfig,

                FirstNavTimeOffset = (float)gngStageInfo.FirstNavTimeOffset,

                HideNavButtons = gngStageInfo.HideNavButtons,
                NavButtonLayout = gngStageInfo.NavButtonLayout,
                NavInputMethod = gngStageInfo.NavInputMethod,

                AllowOppositeNavDirections = gngStageInfo.AllowOppositeNavDirections,
                AllowMultipleUpDown = gngStageInfo.AllowMultipleUpDown,

                ShowPerStimuliTimerBar = gngStageInfo.ShowPerStimuliTimerBar,

                CollectibleStimulusOffset = (float)gngStageInfo.CollectibleStimulusOffset,
                CollectibleStimulusPadding = (float)gngStageInfo.CollectibleStimulusPadding,

                TerminationRulesCollectible = collectiblesRules,
                TerminationRulesNav = navRules,

                SessionTimedTaskProperties = gngStageInfo.SessionTimedTaskProperties,
                ShowSessionDebugInfo = gngStageInfo.ShowSessionDebug,

                EnablePractice = gngStageInfo.EnablePractice,
                EnableRemedial = gngStageInfo.EnableRemedial,
                PracticeErrorsForRemedial = gngStageInfo.PracticeErrorsForRemedial,

                FeedbackDuration = gngStageInfo.FeedbackDuration,
                FeedbackSettings = gngStageInfo.FeedbackSettings,

                DifficultyForScoring = gngStageInfo.DifficultyClass,

                UseTutorial = gngStageInfo.TutorialMode,

                GoNoGoButtonLayout = gngStageInfo.GoNoGoButtonLayout
            };

            return taskConfig;
        }

        /// <summary>
        /// Parses a comma-separated list of integers. For example, "2,3,4" gives [2, 3, 4], and a
        /// null or whitespace string gives an empty list. int.Parse accepts surrounding spaces, as
        /// in "2, 3". It throws FormatException on a non-numeric entry or an empty piece, such as
        /// the one a trailing comma in "2,3," produces.
        /// </summary>
        private List<int> SplitStringToIntList(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return new List<int>();
            }

            return str.Split(",").Select(x => int.Parse(x)).ToList();
        }

        /// <summary>
        /// Any task parameters of type SimpleRTTaskParameters select the simple reaction-time
        /// controller. The object initializer evaluates taskConfig before viewElements, so the dch
        /// cast sees view elements that ApplySkin may have replaced.
        /// </summary>
        protected override ITaskController CreateController()
        {
            if (gngStageInfo.TaskParameters is SimpleRTTaskParameters)
            {
                return new GoNoGoSimpleRTTaskController().Configure(new GoNoGoTaskControllerConfig { taskConfig = CreateTaskConfig(), viewElements = (GoNoGoTaskControllerViewElements)dch });
            }

            return new GoNoGoTaskController().Configure(new GoNoGoTaskControllerConfig { taskConfig = CreateTaskConfig(), viewElements = (GoNoGoTaskControllerViewElements)dch });
        }

        /// <summary>
        /// Outputs are saved before the algorithm states.
        /// </summary>
        protected override void OnTaskFinished()
        {
            // The as cast yields null if the controller is not a GoNoGoTaskController. SaveOutputs
            // uses the argument only in its simple reaction-time practice branch.
            SaveOutputs(controller as GoNoGoTaskController);
            SaveAlgorithms();
        }

        private void SaveOutputs(GoNoGoTaskController taskOutput)
        {
            // Outputs are published here and again at the end of the method, so the second call
            // also carries the practice median response time set below.
            gngStageInfo.PopulateScriptContextOutputs(scriptContext);

            Debug.Log(string.Format("GoNoGo timed session: repeat={0} continue={1}", gngStageInfo.SessionTimedTaskProperties.ShouldRepeat,
                      gngStageInfo.SessionTimedTaskProperties.ShouldContinueSession));

            // Applies only to simple reaction-time tasks with practice enabled. The controller's
            // output is cast to the practice output type to read its median response time.
            if (gngStageInfo.TaskParameters is SimpleRTTaskParameters && gngStageInfo.EnablePractice)
            {
                gngStageInfo.PracticeMedianResponseTimeOutput = ((GoNoGoSimpleRTPracticeTaskOutput)taskOutput.TaskOutput()).medianResponseTime;
            }
            // Republishes the outputs so the script context picks up
            // PracticeMedianResponseTimeOutput.
            gngStageInfo.PopulateScriptContextOutputs(scriptContext);
        }

        /// <summary>
        /// Saving depends only on SaveAlgorithmState. A run with ResetAlgorithmState still writes
        /// its final states, which later runs without reset load in CreateTaskConfig.
        /// </summary>
        private void SaveAlgorithms()
        {
            if (gngStageInfo.SaveAlgorithmState)
            {
                SaveAlgorithmState(gngStageInfo.NumLanesAlgorithm, gngStageInfo.NumLanesAlgorithmStateKey);
                SaveAlgorithmState(gngStageInfo.NumDirsAlgorithm, gngStageInfo.NumDirsAlgorithmStateKey);
                SaveAlgorithmState(gngStageInfo.NavIntervalAlgorithm, gngStageInfo.NavIntervalAlgorithmStateKey);
                SaveAlgorithmState(gngStageInfo.NavResponseDurationAlgorithm, gngStageInfo.NavResponseDurationAlgorithmStateKey);
                SaveAlgorithmState(gngStageInfo.DiscriminabilityDifficultyAlgorithm, gngStageInfo.DiscriminabilityDifficultyAlgorithmStateKey);
            }
        }

        private void ApplySkin(GoNoGoTaskStageInfo stageInfo)
        {
            // GameObject.Find returns null when no object named "SkinProvider" exists; the null
            // check below covers that case and an object that exists without a SkinProvider component.
            var skinProvider = GameObject.Find("SkinProvider")?.GetComponent<SkinProvider>();
            // With no provider the method returns early, so no skin is applied and dch keeps its
            // current value.
            if (skinProvider == null)
            {
                return;
            }

            // The anchor corner and offsets from the simple reaction-time parameters are handed to
            // the provider before ApplySkin is called on it.
            if (stageInfo.TaskParameters is SimpleRTTaskParameters)
            {
                skinProvider.SetSkinConfig(
                    new SkinADHDConfig()
                    {
                        AnchorCorner = ((SimpleRTTaskParameters)stageInfo.TaskParameters).AnchorCorner,
                        HorizontalOffset = ((SimpleRTTaskParameters)stageInfo.TaskParameters).HorizontalOffset,
                        VerticalOffset = ((SimpleRTTaskParameters)stageInfo.TaskParameters).VerticalOffset,
                    }
                );
            }

            skinProvider.ApplySkin(stageInfo.SkinType);
            // Replaces dch with the skin's view elements. The as cast yields null if they are not
            // GoNoGoTaskControllerViewElements.
            dch = skinProvider.GetControllerViewElements() as GoNoGoTaskControllerViewElements;
        }
    }
}
