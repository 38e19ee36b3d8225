// Pending: temporary until the DmccStroop/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the DmccStroop/ task (#9).
    /// </summary>
    public abstract class DmccStroopTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
