// Pending: temporary until RdkTesterModePanel.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in RdkTesterModePanel.cs.
/// </summary>
public class RdkTesterModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("RdkTesterModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("RdkTesterModePanel waits for its task's issue");
    public void BeginTask(RdkTesterStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("RdkTesterModePanel waits for its task's issue");
}
