using Stimuli;

namespace Stimuli.Pod
{
    /// <summary>
    /// The battery editor's choice that adds a new Pod stage; the editor step behind it is not in
    /// the build.
    /// </summary>
    public class CreateNewPodStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Create New Pod";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
