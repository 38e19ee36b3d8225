// Pending: temporary until EFMatPasatTaskModePanel.cs (#11) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in EFMatPasatTaskModePanel.cs (#11).
    /// </summary>
    public abstract class EFMatPasatTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
