// Pending: temporary until the MatchToSample/ task (#10) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the MatchToSample/ task (#10).
    /// </summary>
    public abstract class MatchToSampleTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
