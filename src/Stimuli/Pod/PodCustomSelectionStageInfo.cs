using Stimuli;

namespace Stimuli.Pod
{
    /// <summary>
    /// Stage of the Pod Custom Selection Task screen, whose PodCustomSelectionTaskEngine is not in
    /// the build; it carries only its label.
    /// </summary>
    public class PodCustomSelectionStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Pod Custom Selection Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
