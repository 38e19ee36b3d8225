// Pending: temporary until Cognitive/MatrixReasoning/ (#15) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Cognitive/MatrixReasoning/ (#15).
    /// </summary>
    public abstract class MatrixReasoningStageInfo : GeneralBatteryStageInfo
    {
    }
}
