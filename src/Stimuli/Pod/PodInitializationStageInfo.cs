using BGC.Parameters;
using Stimuli;

namespace Stimuli.Pod
{
    /// <summary>
    /// Connects the pod before the stages that play through it; skipped once the pod is connected.
    /// </summary>
    [PropertyChoiceTitle("Pod Initialization", "PodInitialization")]
    [PropertyChoiceInfo("Connects the pod")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Pod Initialization")]
    public class PodInitializationStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Pod Initialization";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
