// Pending: temporary until UfovTaskModePanel.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in UfovTaskModePanel.cs.
/// </summary>
public class UfovTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("UfovTaskModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("UfovTaskModePanel waits for its task's issue");
    public void BeginTask(UfovTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("UfovTaskModePanel waits for its task's issue");
}
