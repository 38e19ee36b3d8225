/*
 * Declares the ambient-noise panel so callers compile; both show overloads, for a stage and for
 * its follow-up stage, throw NotSupportedException with the class name as message.
 */
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace Pod
{
    /// <summary>
    /// Pod ambient-noise monitoring screen; the monitoring is not in the build.
    /// </summary>
    public class AmbientNoiseMonitorPanelUI : ModePanel
    {
        /// <summary>
        /// Gaining focus throws too, so switching to this panel raises the exception before any
        /// show call.
        /// </summary>
        public override void FocusAcquired() => throw new NotSupportedException("AmbientNoiseMonitorPanelUI");
        /// <summary>
        /// Losing focus also throws.
        /// </summary>
        public override void FocusLost() => throw new NotSupportedException("AmbientNoiseMonitorPanelUI");
        public void ShowAmbientNoiseMonitoring(AmbientNoiseStageInfo ambientNoiseStageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("AmbientNoiseMonitorPanelUI");
        public void ShowAmbientNoiseMonitoring(AmbientNoiseFollowupStageInfo ambientNoiseFollowupStageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("AmbientNoiseMonitorPanelUI");
    }
}
