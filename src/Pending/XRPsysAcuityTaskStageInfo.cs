// Pending: temporary until Stimuli/XRPsysAcuityTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/XRPsysAcuityTaskStageInfo.cs.
    /// </summary>
    public abstract class XRPsysAcuityTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
