// Pending: temporary until EFMatNumberLineTaskModePanel.cs (#11) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in EFMatNumberLineTaskModePanel.cs (#11).
    /// </summary>
    public abstract class EFMatNumberLineTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
