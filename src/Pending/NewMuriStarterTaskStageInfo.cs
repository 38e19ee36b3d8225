// Pending: temporary until Stimuli/NewMuriStarterTaskStageInfo.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/NewMuriStarterTaskStageInfo.cs.
    /// </summary>
    public abstract class NewMuriStarterTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
