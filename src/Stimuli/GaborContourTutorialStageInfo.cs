using BGC.Parameters;
using Vision;

namespace Stimuli
{
    /// <summary>
    /// The gabor contour tutorial (GaborContourTutorialEngine): an explanation slide showing the
    /// Contour, then trials until seven taps land on it. Its gabors fade in over FadeInTime
    /// seconds; with AutoAdvanceGuide the slide moves on by itself after 20 s.
    /// </summary>
    [PropertyChoiceTitle("Gabor Contour Tutorial", "GaborContourTutorial")]
    [PropertyChoiceInfo("Teaches the gabor contour task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Contour Tutorial")]
    [EnumDropdownDisplay("Contour", "Contour", 0)]
    [DoubleFieldDisplay("FadeInTime", "Fade In Time", 0.5, 0, double.MaxValue, "s")]
    [BoolDisplay("AutoAdvanceGuide", "Auto Advance Guide", false)]
    public class GaborContourTutorialStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Gabor Contour Tutorial";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("Contour")] public ContourClass Contour { get; set; }
        [DisplayInputField("FadeInTime")] public double FadeInTime { get; set; }
        [DisplayInputField("AutoAdvanceGuide")] public bool AutoAdvanceGuide { get; set; }
    }
}
