using Stimuli;

namespace Stimuli.Pod
{
    /// <summary>
    /// Stage of the Pod Open Interval Task screen, whose PodOpenIntervalTaskEngine is not in the
    /// build; it carries only its label.
    /// </summary>
    public class PodOpenIntervalStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Pod Open Interval Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
