// Pending: temporary until the Recollect n-back task (RecollectNBackGamifiedTaskBootstrapper.cs, #14) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the Recollect n-back task
    /// (RecollectNBackGamifiedTaskBootstrapper.cs, #14).
    /// </summary>
    public abstract class CoreNBackTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}
