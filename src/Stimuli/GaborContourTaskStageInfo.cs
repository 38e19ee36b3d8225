using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The gabor contour task stage, run in the VisionContourTaskScene. The task's engine is not in
    /// this fragment, so the stage carries only its label.
    /// </summary>
    [PropertyChoiceTitle("Gabor Contour Task", "GaborContourTask")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Contour Task")]
    public class GaborContourTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Gabor Contour Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
