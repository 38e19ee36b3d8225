// Pending: temporary until Stimuli/SOMProgressionDummyTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/SOMProgressionDummyTaskStageInfo.cs.
    /// </summary>
    public abstract class SOMProgressionDummyTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
