// Pending: temporary until VideoTaskModePanel.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in VideoTaskModePanel.cs.
/// </summary>
public class VideoTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("VideoTaskModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("VideoTaskModePanel waits for its task's issue");
    public void BeginTask(VideoTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("VideoTaskModePanel waits for its task's issue");
}
