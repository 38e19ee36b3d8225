// Pending: temporary until Stimuli/CoreTroStageInfo.cs and a CoreTro panel over the CoreTP/ views compile; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the CoreTro panel over the CoreTP/ views.
/// </summary>
public class CoreTroModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("CoreTroModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("CoreTroModePanel waits for its task's issue");
    public void BeginTask(CoreTroStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("CoreTroModePanel waits for its task's issue");
}
