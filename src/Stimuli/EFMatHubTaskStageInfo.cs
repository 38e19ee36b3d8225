using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// EFMat hub stage, started through MenuManager.InitiateEFMatHubTask; the hub reads nothing from
    /// it. The hub itself is not in this fragment.
    /// </summary>
    [PropertyChoiceTitle("EFMat Hub Task", "EFMatHubTask")]
    [PropertyChoiceInfo("EFMat Hub Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "EFMat Hub Task")]
    public class EFMatHubTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "EFMat Hub Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
