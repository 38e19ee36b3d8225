// Pending: temporary until the VelveTor/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the VelveTor/ task (#9).
    /// </summary>
    public abstract class VelveTorTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
