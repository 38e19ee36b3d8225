// Pending: temporary until the MNRead task (MNReadBootstrapper.cs, #14) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in the MNRead task (MNReadBootstrapper.cs, #14).
/// </summary>
public class MNReadNewTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("MNReadNewTaskModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("MNReadNewTaskModePanel waits for its task's issue");
    public void Setup(Guid contextId, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("MNReadNewTaskModePanel waits for its task's issue");
    public void BeginTask(MNReadTaskStageInfo stageInfo) => throw new NotSupportedException("MNReadNewTaskModePanel waits for its task's issue");
}
