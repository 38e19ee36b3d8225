// Pending: temporary until the LanneVo/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the LanneVo/ task (#9).
    /// </summary>
    public abstract class LanneVoTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
