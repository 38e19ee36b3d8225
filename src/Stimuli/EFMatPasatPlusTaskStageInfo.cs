using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// EFMat PASAT Plus stage of EFMatPasatPlusTaskModePanel, which nothing in this fragment starts;
    /// its panel reads nothing from it. The task itself is not in this fragment.
    /// </summary>
    [PropertyChoiceTitle("EFMat PASAT Plus Task", "EFMatPasatPlusTask")]
    [PropertyChoiceInfo("EFMat PASAT Plus Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "EFMat PASAT Plus Task")]
    public class EFMatPasatPlusTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "EFMat PASAT Plus Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
