using Stimuli;

namespace Stimuli.Pod
{
    /// <summary>
    /// Stage of the Pod Yes/No Task screen, whose PodYesNoTaskEngine is not in the build; it
    /// carries only its label.
    /// </summary>
    public class PodYesNoStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Pod Yes/No Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
