using System;
using BGC.UI.Panels;

/// <summary>
/// Report browser screen; it is not in the build.
/// </summary>
public class ViewReportsPanelUI : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("ViewReportsPanelUI");
    public override void FocusLost() => throw new NotSupportedException("ViewReportsPanelUI");
    public void Initialize(MenuManager menuManager) => throw new NotSupportedException("ViewReportsPanelUI");
}
