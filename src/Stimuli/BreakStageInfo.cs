using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// A break of BreakDuration seconds showing BreakText. It ends by itself when
    /// AutomaticallyEndBreak is set, and may be cut short when AllowSkipBreak is set.
    /// </summary>
    [PropertyChoiceTitle("Break", "Break")]
    [PropertyChoiceInfo("Pauses the battery for a time")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Break")]
    [IntFieldDisplay("BreakDuration", "Break Duration", 60, 0, int.MaxValue, "s")]
    [MultiLineStringFieldDisplay("BreakText", "Break Text", "Take a break.")]
    [BoolDisplay("AutomaticallyEndBreak", "Automatically End Break", false)]
    [BoolDisplay("AllowSkipBreak", "Allow Skip Break", true)]
    public class BreakStageInfo : GeneralBatteryStageInfo
    {
        public BreakStageInfo()
        {
            this.InitializeProperties();
        }

        public override string DisplayStageTypeText => "Break";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("BreakDuration")] public int BreakDuration { get; set; }
        [DisplayInputField("BreakText")] public string BreakText { get; set; }
        [DisplayInputField("AutomaticallyEndBreak")] public bool AutomaticallyEndBreak { get; set; }
        [DisplayInputField("AllowSkipBreak")] public bool AllowSkipBreak { get; set; }
    }
}
