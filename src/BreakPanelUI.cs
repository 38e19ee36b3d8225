using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Break screen of a battery; its timer, text and buttons are not in the build.
/// </summary>
public class BreakPanelUI : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("BreakPanelUI");
    public override void FocusLost() => throw new NotSupportedException("BreakPanelUI");
    public void StartBreak(BreakStageInfo breakStageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("BreakPanelUI");
    public void StartBreak(string breakText, int breakDuration, bool automaticallyEnd, bool allowSkip, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("BreakPanelUI");
}
