// Pending: temporary until EFMatFluencyTaskModePanel.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in EFMatFluencyTaskModePanel.cs.
/// </summary>
public class EFMatFluencyTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("EFMatFluencyTaskModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("EFMatFluencyTaskModePanel waits for its task's issue");
    public void BeginTask(EFMatFluencyTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("EFMatFluencyTaskModePanel waits for its task's issue");
}
