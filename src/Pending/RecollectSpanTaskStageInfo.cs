// Pending: temporary until Stimuli/RecollectSpanTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/RecollectSpanTaskStageInfo.cs.
    /// </summary>
    public abstract class RecollectSpanTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
