// Pending: temporary until Pod/PodInitializationPanelUI.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli.Pod;

namespace Pod
{
    /// <summary>
    /// Placeholder of the panel in Pod/PodInitializationPanelUI.cs.
    /// </summary>
    public class PodInitializationPanelUI : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("PodInitializationPanelUI waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("PodInitializationPanelUI waits for its task's issue");
        public void StartPodInitialization(PodInitializationStageInfo podInitInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("PodInitializationPanelUI waits for its task's issue");
    }
}
