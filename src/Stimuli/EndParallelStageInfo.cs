/*
 * Marks the end of a parallel block in a battery; it carries only a stage label and is flagged as
 * not testable.
 */
using BGC.Parameters;

namespace Stimuli
{
    [PropertyChoiceTitle("End Parallel Block", "EndParallelBlock")]
    [StringFieldDisplay("StageLabel", "Stage Label", "End Parallel Block")]
    public class EndParallelStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "EndParallelBlock";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        public override bool IsTestable => false;
    }
}
