// Pending: temporary until Stimuli/ER40StageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/ER40StageInfo.cs.
    /// </summary>
    public abstract class ER40StageInfo : GeneralBatteryStageInfo
    {
    }
}
