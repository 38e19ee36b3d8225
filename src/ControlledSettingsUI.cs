using System;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Editor of a controlled assessment stage; it is not in the build.
/// </summary>
public class ControlledSettingsUI : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("ControlledSettingsUI");
    public override void FocusLost() => throw new NotSupportedException("ControlledSettingsUI");
    public void Initialize(MenuManager menuManager) => throw new NotSupportedException("ControlledSettingsUI");
    public void LoadControlledStageInfo(ControlledStageInfo controlledStageInfo) => throw new NotSupportedException("ControlledSettingsUI");
}
