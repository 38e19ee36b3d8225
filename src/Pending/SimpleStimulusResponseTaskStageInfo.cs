// Pending: temporary until SimpleStimulusResponse/PART/ (#14) compiles; delete then.
using Stimuli;

namespace SimpleStimulusResponse.PART
{
    /// <summary>
    /// Placeholder of the stage info in SimpleStimulusResponse/PART/ (#14).
    /// </summary>
    public abstract class SimpleStimulusResponseTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
