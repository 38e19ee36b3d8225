using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Panel of the EFMat Stroop task, whose task is not in the build.
/// </summary>
public class EFMatStroopTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("EFMatStroopTaskModePanel");
    public override void FocusLost() => throw new NotSupportedException("EFMatStroopTaskModePanel");
    public void BeginTask(EFMatStroopTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("EFMatStroopTaskModePanel");
}
