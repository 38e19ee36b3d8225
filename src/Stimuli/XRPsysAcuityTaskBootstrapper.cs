/*
 * Starts an acuity task stage. It publishes the stage's durations and the view's eye-tracking
 * objects as named resources in a context keyed by the stage-info type. It then builds the
 * controller with a task config that bundles the initialized difficulty algorithm, the size and
 * contrast value sources and the feedback flag. Stage settings come from the inherited dci and
 * view elements from the inherited dch.
 */
#nullable enable
using System;
using BGC.Parameters;
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using UnityEngine;
using XRPsysAcuity;
using XRPsys;

namespace Stimuli
{
    /// <summary>
    /// Bootstraps a standalone XRPsys acuity task-pattern.
    /// Registers the stage's timings and eye-tracking elements as context
    /// resources, then creates and configures the acuity task controller.
    /// </summary>
    public class XRPsysAcuityTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Holds the most recently built config; each run of CreateTaskConfig overwrites it.
        /// </summary>
        private XRPsysAcuityTaskConfig taskConfig;
        
        /// <summary>
        /// Performs a direct cast of dci on every read, so a stage info of any other type throws
        /// InvalidCastException.
        /// </summary>
        protected new XRPsysAcuityTaskStageInfo _acuityStageInfo => (XRPsysAcuityTaskStageInfo) dci;

        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
            Guid contextId = GlobalServiceProvider.GetContextId<XRPsysAcuityTaskStageInfo>();            
            Debug.Log("ContextID: " + contextId);
            
            // Add task-specific configurations to the contextId.
            GlobalServiceProvider.AddResourceToContext(contextId, "eyeTrackerProxy", (dch as XRPsysAcuityTaskControllerViewElements).eyeTrackerProxy);
            // dch must be the acuity view-elements type. Otherwise the as-cast yields null, and
            // reading the field from it throws.
            GlobalServiceProvider.AddResourceToContext(contextId, "eyeFixationTracker", (dch as XRPsysAcuityTaskControllerViewElements).eyeFixationTracker);
            // Resource keys are plain strings, so each one must exactly match the name its
            // consumer looks up.
            GlobalServiceProvider.AddResourceToContext(contextId, "iTIDuration", _acuityStageInfo.ITIDurationMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "StimulusDuration", _acuityStageInfo.StimulusDurationMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "DurableFixationDuration", _acuityStageInfo.DurableFixationTimeMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "AttentionCueDuration", _acuityStageInfo.AttentionCueDurationMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "PostFixationBlankDuration", _acuityStageInfo.PostFixationBlankMS);
            GlobalServiceProvider.AddResourceToContext(contextId, "FeedbackDuration", _acuityStageInfo.FeedbackDuration);
        }
        
        private XRPsysAcuityTaskConfig CreateTaskConfig()
        {
            // Initialize runs before the algorithm is passed to InitializeValueSources, so the
            // value sources are set up against an already initialized algorithm.
            IAdaptiveDifficultyAlgorithm difficultyAlgorithm = _acuityStageInfo.Algorithm;
            difficultyAlgorithm.Initialize();
            _acuityStageInfo.InitializeValueSources(difficultyAlgorithm);

            taskConfig = new XRPsysAcuityTaskConfig()
            {
                DifficultyAlgorithm = difficultyAlgorithm,
                SizeValueSource = _acuityStageInfo.SizeValueSource,
                ContrastValueSource = _acuityStageInfo.ContrastValueSource,
                UseCorrectIncorrect = _acuityStageInfo.UseCorrectIncorrect
            };

            return taskConfig;
        }
        
        protected override TaskPattern.ITaskController CreateController()
        {
            // CreateTaskConfig runs inside this initializer. Each controller creation therefore
            // re-initializes the same stage algorithm and builds a fresh config.
            return new XRPsys.XRPsysAcuityTaskController()
               .Configure(new XRPsysAcuityTaskControllerConfig()
                {
                    viewElements = dch,
                    taskConfig = CreateTaskConfig()
                });
        }


        protected override void OnTaskFinished()
        {
        }
    }
}
