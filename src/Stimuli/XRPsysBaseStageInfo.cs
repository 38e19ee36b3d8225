/*
 * Stage settings for the base XRPsys task: a stage label, defaulting to "XRPsys Base Task", shown
 * as both the stage's display text and its name.
 */
using BGC.Parameters;
using Stimuli;

namespace Stimuli
{
    [PropertyChoiceTitle("XRPsys Base Task", "XRPsysBaseTask")]
    [PropertyChoiceInfo("XRPsys Base Task")]
    [StringFieldDisplay(
        label: "StageLabel",
        name: "Stage Label",
        defaultValue: "XRPsys Base Task"
    )]
    public class XRPsysBaseStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "XRPsys Base Task";

        public override string DisplayText => StageLabel;

        public override string DisplayName => StageLabel;
    }
}
