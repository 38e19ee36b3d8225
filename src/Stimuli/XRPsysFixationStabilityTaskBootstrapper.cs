/*
 * Starts the fixation-stability task from its stage settings. SetContextResources stores the
 * eye-tracker objects and four millisecond durations in the context for the fixation-stability
 * stage-info type. CreateController builds a task config from the flicker timing, feedback
 * duration, scotoma option and the two radii, and passes it with the view elements to the
 * controller. Unlike the CSF bootstrapper, no algorithm or value source is initialized.
 */
using UnityEngine;
using System;
using BGC.Parameters;
using Stimuli;
using TaskPattern;
using XRPsysFixationStability;
using Algorithm;
using Algorithm.ValueSource;

namespace Stimuli
{
    public class XRPsysFixationStabilityTaskBootstrapper : GeneralTaskBootstrapper
    {
        private XRPsysFixationStabilityTaskConfig taskConfig;

        /// <summary>
        /// Throws InvalidCastException on access if the stage info is of another type.
        /// </summary>
        protected XRPsysFixationStabilityTaskStageInfo _fixationStabilityStageInfo => (XRPsysFixationStabilityTaskStageInfo)dci;

        #region DLSRV Context Resources

        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
            // Entries go under the context id for this stage-info type; the view-element casts
            // below throw if the view elements are of another type.
            Guid dlsrvContextId = GlobalServiceProvider.GetContextId<XRPsysFixationStabilityTaskStageInfo>();

            //Initialize and add resources to DLSRV context
            GlobalServiceProvider.AddResourceToContext<EyeTrackerWrapper>(dlsrvContextId, "eyeTrackerProxy", ((XRPsysFixationStabilityTaskControllerViewElements)dch).eyeTrackerProxy);
            GlobalServiceProvider.AddResourceToContext<EyeFixationTracker>(dlsrvContextId, "eyeFixationTracker", ((XRPsysFixationStabilityTaskControllerViewElements)dch).eyeFixationTracker);
            GlobalServiceProvider.AddResourceToContext<int>(dlsrvContextId, "iTIDuration", _fixationStabilityStageInfo.ITIDurationMS);
            GlobalServiceProvider.AddResourceToContext<int>(dlsrvContextId, "DurableFixationDuration", _fixationStabilityStageInfo.DurableFixationTimeMS);
            GlobalServiceProvider.AddResourceToContext<int>(dlsrvContextId, "AttentionCueDuration", _fixationStabilityStageInfo.AttentionCueDurationMS);
            // ForceStimulusDuration is published here and is also copied into the task config, so
            // both routes carry the same value.
            GlobalServiceProvider.AddResourceToContext<int>(dlsrvContextId, "ForceStimulusDuration", _fixationStabilityStageInfo.ForceStimulusDurationMS);            
        }
        #endregion
        
        /// <summary>
        /// Each call rebuilds the config through CreateTaskConfig and overwrites the taskConfig
        /// field.
        /// </summary>
        protected override ITaskController CreateController()
        {
            return new XRPsysFixationStabilityTaskController().Configure(
                new XRPsysFixationStabilityTaskControllerConfig
                {
                    viewElements = this.dch,
                    taskConfig = CreateTaskConfig(),
                }
            );

        }

        private XRPsysFixationStabilityTaskConfig CreateTaskConfig()
        {
            // Durations are read as stored milliseconds, while the radii, stored as doubles in
            // degrees of visual angle, are narrowed to float below.
            var forceStimDuration = _fixationStabilityStageInfo.ForceStimulusDurationMS;
            var stimFlickerDurationMinimum = _fixationStabilityStageInfo.StimulusFlickerDurationMinimumMS;
            var stimFlickerDurationMaximum = _fixationStabilityStageInfo.StimulusFlickerDurationMaximumMS;
            var stimFlickerDurationStepSize = _fixationStabilityStageInfo.StimulusFlickerDurationStepSizeMS;
            var stimFlickerOnDuration = _fixationStabilityStageInfo.StimulusFlickerOnDurationMS;
            var stimFlickerOffDuration = _fixationStabilityStageInfo.StimulusFlickerOffDurationMS;            
            var stimFeedbackDuration = _fixationStabilityStageInfo.FeedbackDurationMS;
            var scotomaProperties = _fixationStabilityStageInfo.ScotomaProperties;
            var fixationRadius = _fixationStabilityStageInfo.FixationRadius;
            var centralFixationDeadzoneRadius = _fixationStabilityStageInfo.CentralFixationDeadzoneRadius;

            // The scotoma option object is passed on as is, so the controller sees whichever of
            // the two selectable scotoma types the stage holds.
            taskConfig = new XRPsysFixationStabilityTaskConfig
            {
                StimFlickerDurationMinimum = stimFlickerDurationMinimum,
                StimFlickerDurationMaximum = stimFlickerDurationMaximum,
                StimFlickerDurationStepSize = stimFlickerDurationStepSize,
                StimFlickerOffDuration = stimFlickerOffDuration,
                StimFlickerOnDuration = stimFlickerOnDuration,
                ForceStimDuration = forceStimDuration,                
                FeedbackDuration = stimFeedbackDuration,                
                ScotomaProperties = scotomaProperties,
                FixationRadius = (float)fixationRadius,
                CentralFixationDeadzoneRadius = (float)centralFixationDeadzoneRadius,
            };

            return taskConfig;
        }

        protected override void OnTaskFinished()
        {

        }
    }
}
