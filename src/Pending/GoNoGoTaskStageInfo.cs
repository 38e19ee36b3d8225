// Pending: temporary until Stimuli/GoNoGoTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/GoNoGoTaskStageInfo.cs.
    /// </summary>
    public abstract class GoNoGoTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
