// Pending: temporary until Stimuli/MNReadTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/MNReadTaskStageInfo.cs.
    /// </summary>
    public abstract class MNReadTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
