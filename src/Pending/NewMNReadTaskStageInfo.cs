// Pending: temporary until Stimuli/NewMNReadTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/NewMNReadTaskStageInfo.cs.
    /// </summary>
    public abstract class NewMNReadTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
