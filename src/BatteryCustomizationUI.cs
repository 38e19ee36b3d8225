using System;
using BGC.UI.Panels;

/// <summary>
/// Battery editor screen; the editor is not in the build.
/// </summary>
public class BatteryCustomizationUI : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("BatteryCustomizationUI");
    public override void FocusLost() => throw new NotSupportedException("BatteryCustomizationUI");
    public void Initialize(MenuManager menuManager) => throw new NotSupportedException("BatteryCustomizationUI");
    public void FillSelectedBattery(string batteryName) => throw new NotSupportedException("BatteryCustomizationUI");
}
