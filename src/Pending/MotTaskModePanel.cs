// Pending: temporary until MotTaskModePanel.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in MotTaskModePanel.cs.
/// </summary>
public class MotTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("MotTaskModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("MotTaskModePanel waits for its task's issue");
    public void BeginTask(MotTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("MotTaskModePanel waits for its task's issue");
}
