using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The stage the ADHD progression runs while its screen waits for the user's pick; it hands
    /// back at once.
    /// </summary>
    [PropertyChoiceTitle("ADHD Progression Dummy Task Stage", "AdhdProgressionDummyTaskStage")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Progression Sub Battery")]
    public class AdhdProgressionDummyTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "ADHD Progression Dummy Task Stage";
        public override string DisplayText => StageLabel ?? "";
        public override string DisplayName => StageLabel ?? "";
    }
}
