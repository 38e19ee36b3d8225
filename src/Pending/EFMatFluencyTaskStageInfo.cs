// Pending: temporary until EFMatFluencyTaskModePanel.cs (#11) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in EFMatFluencyTaskModePanel.cs (#11).
    /// </summary>
    public abstract class EFMatFluencyTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
