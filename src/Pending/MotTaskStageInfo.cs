// Pending: temporary until MotTaskModePanel.cs (#11) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in MotTaskModePanel.cs (#11).
    /// </summary>
    public abstract class MotTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
