// Pending: temporary until Stimuli/MARTTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/MARTTaskStageInfo.cs.
    /// </summary>
    public abstract class MARTTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
