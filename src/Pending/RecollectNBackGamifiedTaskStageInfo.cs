// Pending: temporary until Stimuli/RecollectNBackGamifiedTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/RecollectNBackGamifiedTaskStageInfo.cs.
    /// </summary>
    public abstract class RecollectNBackGamifiedTaskStageInfo : CoreNBackTaskStageInfo
    {
    }
}
