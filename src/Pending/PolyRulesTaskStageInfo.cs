// Pending: temporary until Stimuli/PolyRulesTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/PolyRulesTaskStageInfo.cs.
    /// </summary>
    public abstract class PolyRulesTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
