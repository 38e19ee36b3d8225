// Pending: temporary until EFMatCorsiTaskModePanel.cs and EFMatCorsi/ (#11) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in EFMatCorsiTaskModePanel.cs and EFMatCorsi/ (#11).
    /// </summary>
    public abstract class EFMatCorsiTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
