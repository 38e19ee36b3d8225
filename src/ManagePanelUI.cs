using System;
using BGC.UI.Panels;

/// <summary>
/// Manage screen of the title menu; it is not in the build.
/// </summary>
public class ManagePanelUI : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("ManagePanelUI");
    public override void FocusLost() => throw new NotSupportedException("ManagePanelUI");
    public void Initialize(MenuManager menuManager) => throw new NotSupportedException("ManagePanelUI");
}
