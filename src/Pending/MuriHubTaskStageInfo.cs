// Pending: temporary until the MuriHub/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the MuriHub/ task (#9).
    /// </summary>
    public abstract class MuriHubTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
