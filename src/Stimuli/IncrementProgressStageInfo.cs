using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Adds IncrementBy to the progress variable that the active progress configuration names.
    /// </summary>
    [PropertyChoiceTitle("Increment Progress", "IncrementProgress")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Increment Progress")]
    [DoubleFieldDisplay("IncrementBy", "Increment By", 1)]
    public class IncrementProgressStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Increment Progress";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("IncrementBy")]
        public double IncrementBy { get; set; }
    }
}
