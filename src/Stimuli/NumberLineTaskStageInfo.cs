using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Old number-line stage of NumberLineTaskModePanel, which nothing in this fragment starts; the
    /// panel hands it on to its controller. The task itself is not in this fragment.
    /// </summary>
    [PropertyChoiceTitle("Number Line Task", "NumberLineTask")]
    [PropertyChoiceInfo("Number Line Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Number Line Task")]
    public class NumberLineTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Number Line Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
