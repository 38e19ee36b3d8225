// Pending: temporary until the DalbeVia/ task (#9) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the DalbeVia/ task (#9).
    /// </summary>
    public abstract class DalbeViaTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
