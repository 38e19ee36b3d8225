/*
 * Builds and runs the standard PolyRules task from its stage settings. CreateTaskConfig copies the
 * stage's values into a PolyRulesTaskConfig, stores it in the shared taskConfig field and returns
 * it. CreateController hands that config, along with the view elements, to a new controller. When
 * the task ends, OnTaskFinished writes the stage's outputs into the script context.
 */
using System;
using LightJson;
using BGC.IO;
using BGC.Parameters;
using BGC.Audio;
using PolyRules;
using UnityEngine;

namespace Stimuli
{
    public class PolyRulesTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected PolyRules.PolyRulesTaskConfig taskConfig;
        /// <summary>
        /// Both properties use direct casts, so they throw InvalidCastException rather than yield
        /// null when dci or dch is of another type.
        /// </summary>
        protected PolyRulesTaskStageInfo prStageInfo => (PolyRulesTaskStageInfo)dci;
        protected PolyRules.PolyRulesTaskControllerViewElements viewElements => (PolyRules.PolyRulesTaskControllerViewElements)dch;
    
        protected PolyRules.PolyRulesTaskConfig CreateTaskConfig()
        {
            // Stays JsonValue.Null unless the override's URL holds non-whitespace text. Only in
            // that case is the override's ProcessedData passed as DatasetSourceJsonOverride.
            LightJson.JsonValue sourceJson = LightJson.JsonValue.Null;
            if(!String.IsNullOrWhiteSpace(prStageInfo.TrialDataOverride.URL))
            {
                sourceJson = prStageInfo.TrialDataOverride.ProcessedData;
            }
            // Storing the config in the field as well as returning it lets subclasses reuse the
            // same instance later, as the gamified StartController does. The stage's double timing
            // values are narrowed to float here.
            taskConfig = new PolyRulesTaskConfig()
            {
                TimingConfig = new PolyRulesTaskTimingConfig()
                {
                    trialTimeoutTime = (float)prStageInfo.TimeOutDuration,
                    cueTime = (float)prStageInfo.TimeOutDuration,
                    stimDisplayTime = (float)prStageInfo.StimulusDisplayTime
                },
                BuilderConfig = new PolyRulesTaskBuilderConfig(prStageInfo, assessmentInfo, scriptContext),
                DatasetId = prStageInfo.DatasetId,
                DatasetSourceAssetSet = viewElements.dataSourceAsset,
                DatasetSourceJsonOverride = sourceJson,
                TrialGenerationProps = prStageInfo.TrialGeneration,
                InputMethod = prStageInfo.InputMethod,
                TerminationRules = prStageInfo.TerminationRules,
                MinTrialsBetweenSwaps = prStageInfo.MinTrialsBetweenSwaps,
                MaxTrialsBetweenSwaps = prStageInfo.MaxTrialsBetweenSwaps,
                SwapDuration = prStageInfo.SwapDuration,
                SwapCurveRadius = prStageInfo.SwapCurvature,
                AccuracyScoringAlpha = prStageInfo.AccuracyScoringAlpha,
                SessionTimedTaskProperties = prStageInfo.SessionTimedTaskProperties,
                ShowSessionDebugInfo = prStageInfo.ShowSessionDebug,
                UseTutorial = prStageInfo.TutorialMode
            };
            return taskConfig;
        }
    
        protected override TaskPattern.ITaskController CreateController()
        {
            return new PolyRules.PolyRulesTaskController()
                .Configure(new PolyRules.PolyRulesTaskControllerConfig()
                {
                    viewElements = viewElements,
                    taskConfig = this.CreateTaskConfig()
                });
        }

        protected override void OnTaskFinished()
        {
            SaveOutputs();
        }

        /// <summary>
        /// Fills the script context from the stage, then logs the session timer's ShouldRepeat and
        /// ShouldContinueSession flags.
        /// </summary>
        private void SaveOutputs()
        {
            prStageInfo.PopulateScriptContextOutputs(scriptContext);
            UnityEngine.Debug.Log($"PolyRules timed session: repeat={prStageInfo.SessionTimedTaskProperties.ShouldRepeat} continue={prStageInfo.SessionTimedTaskProperties.ShouldContinueSession}");
        }
    }
}
