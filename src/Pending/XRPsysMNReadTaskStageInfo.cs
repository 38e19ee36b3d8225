// Pending: temporary until Stimuli/XRPsysMNReadTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/XRPsysMNReadTaskStageInfo.cs.
    /// </summary>
    public abstract class XRPsysMNReadTaskStageInfo : NewMNReadTaskStageInfo
    {
    }
}
