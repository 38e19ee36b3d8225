// Pending: temporary until Pod/PodInitializationPanelUI.cs (#15) compiles; delete then.
using Stimuli;

namespace Stimuli.Pod
{
    /// <summary>
    /// Placeholder of the stage info in Pod/PodInitializationPanelUI.cs (#15).
    /// </summary>
    public abstract class PodInitializationStageInfo : GeneralBatteryStageInfo
    {
    }
}
