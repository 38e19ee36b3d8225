// Pending: temporary until Stimuli/CoreTroStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/CoreTroStageInfo.cs.
    /// </summary>
    public abstract class CoreTroStageInfo : GeneralBatteryStageInfo
    {
    }
}
