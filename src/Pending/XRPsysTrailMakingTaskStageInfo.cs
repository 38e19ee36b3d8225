// Pending: temporary until Stimuli/XRPsysTrailMakingTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/XRPsysTrailMakingTaskStageInfo.cs.
    /// </summary>
    public abstract class XRPsysTrailMakingTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
