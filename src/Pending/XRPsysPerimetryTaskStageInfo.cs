// Pending: temporary until Stimuli/XRPsysPerimetryTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/XRPsysPerimetryTaskStageInfo.cs.
    /// </summary>
    public abstract class XRPsysPerimetryTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
