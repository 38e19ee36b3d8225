/*
 * Declares a battery stage titled "MOT Task" that adds nothing beyond display texts, all of which
 * show the stage label.
 */
using BGC.Parameters;
using BGC.Study;

namespace Stimuli
{
    [PropertyChoiceTitle("MOT Task", "MotTask")]
    [PropertyChoiceInfo("MOT Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "MOT Task")]
    public class TutorialTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "MOT Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
