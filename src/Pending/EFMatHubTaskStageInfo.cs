// Pending: temporary until EFMatHubTaskModePanel.cs (#11) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in EFMatHubTaskModePanel.cs (#11).
    /// </summary>
    public abstract class EFMatHubTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
