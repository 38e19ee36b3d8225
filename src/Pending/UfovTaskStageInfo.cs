// Pending: temporary until UfovTaskModePanel.cs and Ufov/ (#11) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in UfovTaskModePanel.cs and Ufov/ (#11).
    /// </summary>
    public abstract class UfovTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
