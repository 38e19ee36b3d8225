// Pending: temporary until Stimuli/XRPsysGlobalMotionTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/XRPsysGlobalMotionTaskStageInfo.cs.
    /// </summary>
    public abstract class XRPsysGlobalMotionTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
