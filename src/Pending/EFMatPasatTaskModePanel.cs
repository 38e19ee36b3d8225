// Pending: temporary until EFMatPasatTaskModePanel.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in EFMatPasatTaskModePanel.cs.
/// </summary>
public class EFMatPasatTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("EFMatPasatTaskModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("EFMatPasatTaskModePanel waits for its task's issue");
    public void BeginTask(EFMatPasatTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("EFMatPasatTaskModePanel waits for its task's issue");
}
