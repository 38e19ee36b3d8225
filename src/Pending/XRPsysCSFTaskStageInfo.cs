// Pending: temporary until Stimuli/XRPsysCSFTaskBootstrapper.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/XRPsysCSFTaskBootstrapper.cs.
    /// </summary>
    public abstract class XRPsysCSFTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
