// Pending: temporary until the CoreSpan/ task (#10) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the CoreSpan/ task (#10).
    /// </summary>
    public abstract class CoreSpanTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
