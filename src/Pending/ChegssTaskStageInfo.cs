// Pending: temporary until the Chegss/ task (#10) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the Chegss/ task (#10).
    /// </summary>
    public abstract class ChegssTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
