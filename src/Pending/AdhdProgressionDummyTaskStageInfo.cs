// Pending: temporary until ADHD/Progression/PART/ (#13) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in ADHD/Progression/PART/ (#13).
    /// </summary>
    public abstract class AdhdProgressionDummyTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
