// Pending: temporary until QuizManager.cs (#10) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in QuizManager.cs (#10).
    /// </summary>
    public abstract class KBStageInfo : GeneralBatteryStageInfo
    {
    }
}
