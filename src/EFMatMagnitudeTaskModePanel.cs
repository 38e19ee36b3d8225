using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Panel of the EFMat Magnitude task, whose task is not in the build.
/// </summary>
public class EFMatMagnitudeTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("EFMatMagnitudeTaskModePanel");
    public override void FocusLost() => throw new NotSupportedException("EFMatMagnitudeTaskModePanel");
    public void BeginTask(EFMatMagnitudeTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("EFMatMagnitudeTaskModePanel");
}
