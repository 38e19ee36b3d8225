// Pending: temporary until Stimuli/RecollectSpanGamifiedTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/RecollectSpanGamifiedTaskStageInfo.cs.
    /// </summary>
    public abstract class RecollectSpanGamifiedTaskStageInfo : RecollectSpanTaskStageInfo
    {
    }
}
