using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// A page of instructions under a header, shown until the user presses Continue, or Skip when
    /// the skip check offers it. The battery also makes these in code for its warnings and for
    /// session beginnings.
    /// </summary>
    [PropertyChoiceTitle("Instructions", "Instructions")]
    [PropertyChoiceInfo("Shows a page of instructions")]
    [StringFieldDisplay("HeaderText", "Header Text", "Instructions")]
    [MultiLineStringFieldDisplay("InstructionsText", "Instructions Text", "")]
    public class InstructionsStageInfo : BatteryStageInfo
    {
        public InstructionsStageInfo()
        {
            this.InitializeProperties();
        }

        public InstructionsStageInfo(string headerText, string instructionsText) : this()
        {
            HeaderText = headerText;
            InstructionsText = instructionsText;
        }

        public override string DisplayStageTypeText => "Instructions";
        public override string DisplayText => HeaderText;
        public override string DisplayName => HeaderText;

        [DisplayInputField("HeaderText")] public string HeaderText { get; set; }
        [DisplayInputField("InstructionsText")] public string InstructionsText { get; set; }

        /// <summary>
        /// Whether Skip is offered, and whether it was pressed.
        /// </summary>
        [DisplayPropertyGroupInline("SkipCheck", "Skip Check")]
        public InstructionsSkipCheck SkipCheckType { get; set; }
    }
}
