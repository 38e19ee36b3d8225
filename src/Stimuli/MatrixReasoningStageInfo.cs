using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Stage of the matrix reasoning task, whose MatrixReasoningEngine is not in the build; it
    /// carries only its label.
    /// </summary>
    [PropertyChoiceTitle("Matrix Reasoning", "MatrixReasoning")]
    [PropertyChoiceInfo("Matrix reasoning task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Matrix Reasoning")]
    public class MatrixReasoningStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Matrix Reasoning";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
