// Pending: temporary until Stimuli/SMETTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/SMETTaskStageInfo.cs.
    /// </summary>
    public abstract class SMETTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
