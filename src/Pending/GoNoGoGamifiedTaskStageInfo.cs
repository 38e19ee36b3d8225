// Pending: temporary until Stimuli/GoNoGoGamifiedTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/GoNoGoGamifiedTaskStageInfo.cs.
    /// </summary>
    public abstract class GoNoGoGamifiedTaskStageInfo : GoNoGoTaskStageInfo
    {
    }
}
