// Pending: temporary until RdkTesterModePanel.cs (#15) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in RdkTesterModePanel.cs (#15).
    /// </summary>
    public abstract class RdkTesterStageInfo : GeneralBatteryStageInfo
    {
    }
}
