// Pending: temporary until the MuriMulti/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the MuriMulti/ task (#9).
    /// </summary>
    public abstract class MuriMultiTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
