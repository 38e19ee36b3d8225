// Pending: temporary until Stimuli/PolyRulesGamifiedTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/PolyRulesGamifiedTaskStageInfo.cs.
    /// </summary>
    public abstract class PolyRulesGamifiedTaskStageInfo : PolyRulesTaskStageInfo
    {
    }
}
