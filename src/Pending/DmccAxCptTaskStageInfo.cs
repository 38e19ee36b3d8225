// Pending: temporary until the DmccAxCpt/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the DmccAxCpt/ task (#9).
    /// </summary>
    public abstract class DmccAxCptTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
