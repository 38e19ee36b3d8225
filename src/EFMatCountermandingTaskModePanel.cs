using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Panel of the EFMat Countermanding task, whose task is not in the build.
/// </summary>
public class EFMatCountermandingTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("EFMatCountermandingTaskModePanel");
    public override void FocusLost() => throw new NotSupportedException("EFMatCountermandingTaskModePanel");
    public void BeginTask(EFMatCountermandingTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("EFMatCountermandingTaskModePanel");
}
