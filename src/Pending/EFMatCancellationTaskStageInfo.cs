// Pending: temporary until Stimuli/EFMatCancellationTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/EFMatCancellationTaskStageInfo.cs.
    /// </summary>
    public abstract class EFMatCancellationTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
