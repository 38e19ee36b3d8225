// Pending: temporary until the Back2/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the Back2/ task (#9).
    /// </summary>
    public abstract class Back2TaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
