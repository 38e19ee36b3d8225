// Pending: temporary until Stimuli/SOMListeningTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/SOMListeningTaskStageInfo.cs.
    /// </summary>
    public abstract class SOMListeningTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
