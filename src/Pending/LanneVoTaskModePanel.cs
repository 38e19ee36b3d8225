// Pending: temporary until the LanneVo/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace JALTANEX.Task
{
    /// <summary>
    /// Placeholder of the panel in the LanneVo/ task (#9).
    /// </summary>
    public class LanneVoTaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("LanneVoTaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("LanneVoTaskModePanel waits for its task's issue");
        public void BeginTask(LanneVoTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("LanneVoTaskModePanel waits for its task's issue");
    }
}
