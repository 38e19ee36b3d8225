// Pending: temporary until EFMatNumberLineTaskModePanel.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in EFMatNumberLineTaskModePanel.cs.
/// </summary>
public class EFMatNumberLineTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("EFMatNumberLineTaskModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("EFMatNumberLineTaskModePanel waits for its task's issue");
    public void BeginTask(EFMatNumberLineTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("EFMatNumberLineTaskModePanel waits for its task's issue");
}
