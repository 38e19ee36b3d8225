// Pending: temporary until Stimuli/XRPsysFixationStabilityTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/XRPsysFixationStabilityTaskStageInfo.cs.
    /// </summary>
    public abstract class XRPsysFixationStabilityTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
