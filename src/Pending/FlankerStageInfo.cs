// Pending: temporary until Stimuli/FlankerStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/FlankerStageInfo.cs.
    /// </summary>
    public abstract class FlankerStageInfo : GeneralBatteryStageInfo
    {
    }
}
