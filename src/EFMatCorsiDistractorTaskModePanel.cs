using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Panel of the EFMat CorsiDistractor task, whose task is not in the build.
/// </summary>
public class EFMatCorsiDistractorTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("EFMatCorsiDistractorTaskModePanel");
    public override void FocusLost() => throw new NotSupportedException("EFMatCorsiDistractorTaskModePanel");
    public void BeginTask(EFMatCorsiDistractorTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("EFMatCorsiDistractorTaskModePanel");
}
