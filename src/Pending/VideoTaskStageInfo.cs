// Pending: temporary until VideoTaskModePanel.cs (#15) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in VideoTaskModePanel.cs (#15).
    /// </summary>
    public abstract class VideoTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
