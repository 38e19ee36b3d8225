// Pending: temporary until Stimuli/SkinningTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/SkinningTaskStageInfo.cs.
    /// </summary>
    public abstract class SkinningTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
