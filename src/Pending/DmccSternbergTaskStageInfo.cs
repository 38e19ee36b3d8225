// Pending: temporary until the DmccSternberg/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the DmccSternberg/ task (#9).
    /// </summary>
    public abstract class DmccSternbergTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
