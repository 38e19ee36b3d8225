// Pending: temporary until the DmccCuedTaskSwitching/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the DmccCuedTaskSwitching/ task (#9).
    /// </summary>
    public abstract class DmccCuedTaskSwitchingTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
