using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using TaskPattern;
using Stimuli;
using XRPsysPerimetry;

namespace Stimuli
{
    /// <summary>
    /// The one class that knows how to build and use a Perimetry Task.
    /// </summary>
    public class XRPsysPerimetryTaskBootstrapper : GeneralTaskBootstrapper
    {
        private XRPsysPerimetry.XRPsysPerimetryTaskConfig taskConfig;

        /// <summary>
        /// Casts the stage info held by the base class; this throws if the bootstrapper is paired
        /// with any other stage info type.
        /// </summary>
        protected XRPsysPerimetryTaskStageInfo _perimetryStageInfo => (XRPsysPerimetryTaskStageInfo)this.dci;

        // Make any extra resources that should be common to just the batteries stage types
        // These will be grabbed by the tasks as part of their SetConfigGroup method
        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
            // get the ID for this stage instance
            Guid contextId = GlobalServiceProvider.GetContextId<XRPsysPerimetryTaskStageInfo>();

            // get the EyeTracker wrapper object and add it to task context's resources
            EyeTrackerWrapper eyeTrackerProxy = (this.dch as XRPsysPerimetry.XRPsysPerimetryTaskControllerViewElements).eyeTrackerProxy;
            // Tasks pull this wrapper back out of the context by the key "eyeTrackerProxy", so the
            // string must match on both sides.
            GlobalServiceProvider.AddResourceToContext<EyeTrackerWrapper>(contextId, "eyeTrackerProxy", eyeTrackerProxy);

            // eye tracker fixation tracker wrapper object and add it to task context's resources
            EyeFixationTracker eyeFixationTracker = (this.dch as XRPsysPerimetry.XRPsysPerimetryTaskControllerViewElements).eyeFixationTracker;
            GlobalServiceProvider.AddResourceToContext<EyeFixationTracker>(contextId, "eyeFixationTracker", eyeFixationTracker);
        }

        /// <summary>
        /// Copies the stage settings into the task config once per controller build; the instance
        /// is also kept in taskConfig.
        /// </summary>
        private XRPsysPerimetry.XRPsysPerimetryTaskConfig CreateTaskConfig()
        {
            this.taskConfig = new XRPsysPerimetry.XRPsysPerimetryTaskConfig
            {
                durableFixationTime = _perimetryStageInfo.DurableFixationTimeMS,
                interTrialIntervalMinimum = _perimetryStageInfo.InterTrialIntervalMinimumMS,
                interTrialIntervalMaximum = _perimetryStageInfo.InterTrialIntervalMaximumMS,
                stimDuration = _perimetryStageInfo.StimulusDurationMS,
                feedbackTime = _perimetryStageInfo.FeedbackTimeMS,
                trialTimeOutTime = _perimetryStageInfo.TrialTimeOutMS,
                ItemSelector = _perimetryStageInfo.ItemSelector,
                GenerateGrid = _perimetryStageInfo.GenerateGridFromParameters,
                NumSpots = _perimetryStageInfo.NumSpots,
                GridSpacing = (float)_perimetryStageInfo.GridSpacing,
                GenerateMidpoints = _perimetryStageInfo.GenerateMidpoints,
                DataInputFilepath = _perimetryStageInfo.DataInputFile,
                DataOutputFilepath = _perimetryStageInfo.DataOutputFile,
                LuminanceList = SplitStringToFloatList(_perimetryStageInfo.LuminanceList),
                EyeTestingMode = _perimetryStageInfo.TestingMode,
                CanvasMode = _perimetryStageInfo.TaskCanvasMode
            };

            return this.taskConfig;
        }

        protected override TaskPattern.ITaskController CreateController()
        {
            return new XRPsysPerimetry.XRPsysPerimetryTaskController().Configure(
                new XRPsysPerimetry.XRPsysPerimetryTaskControllerConfig
                {
                    viewElements = this.dch,
                    taskConfig = this.CreateTaskConfig()
                }
            );
        }

        protected override void OnTaskFinished()
        {
        }

        /// <summary>
        /// Parses a comma-separated list with the invariant culture, so "1.0, .5, .25" gives [1.0,
        /// 0.5, 0.25] whatever the device locale. Surrounding spaces are accepted by float.Parse;
        /// an empty entry such as in "1,,2" throws FormatException.
        /// </summary>
        private List<float> SplitStringToFloatList(string str)
        {
            if (string.IsNullOrWhiteSpace(str)) {
                return new List<float>();
            }
            return str
                .Split(",")
                .Select(x => float.Parse(x, CultureInfo.InvariantCulture))
                .ToList();
        }
    }
}
