using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Report screen of a battery; what it shows is not in the build.
/// </summary>
public class ReportPanelUI : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("ReportPanelUI");
    public override void FocusLost() => throw new NotSupportedException("ReportPanelUI");
    public void ShowReport(ReportStageInfo reportStageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("ReportPanelUI");
}
