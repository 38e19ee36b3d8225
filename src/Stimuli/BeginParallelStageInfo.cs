using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Opens a block of stages, closed by EndParallelStageInfo, whose scenes stay loaded together.
    /// </summary>
    [PropertyChoiceTitle("Begin Parallel Block", "BeginParallelBlock")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Begin Parallel Block")]
    public class BeginParallelStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "BeginParallelBlock";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        public override bool IsTestable => false;

        public IParallelBlockPropertyGroup BlockProperties { get; set; }
    }
}
