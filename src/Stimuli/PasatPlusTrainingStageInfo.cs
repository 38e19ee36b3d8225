using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// PASAT Plus training stage of PasatPlusTrainingModePanel, which nothing in this fragment
    /// starts; the panel hands it on to its controller. The task itself is not in this fragment.
    /// </summary>
    [PropertyChoiceTitle("PASAT Plus Training", "PasatPlusTraining")]
    [PropertyChoiceInfo("PASAT Plus Training")]
    [StringFieldDisplay("StageLabel", "Stage Label", "PASAT Plus Training")]
    public class PasatPlusTrainingStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "PASAT Plus Training";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
