// Pending: temporary until EFMatHubTaskModePanel.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in EFMatHubTaskModePanel.cs.
/// </summary>
public class EFMatHubTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("EFMatHubTaskModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("EFMatHubTaskModePanel waits for its task's issue");
    public void BeginTask(EFMatHubTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("EFMatHubTaskModePanel waits for its task's issue");
}
