// Pending: temporary until the DmccCuedTaskSwitching/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace DMCC.Task
{
    /// <summary>
    /// Placeholder of the panel in the DmccCuedTaskSwitching/ task (#9).
    /// </summary>
    public class DmccCuedTaskSwitchingTaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("DmccCuedTaskSwitchingTaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("DmccCuedTaskSwitchingTaskModePanel waits for its task's issue");
        public void BeginTask(DmccCuedTaskSwitchingTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DmccCuedTaskSwitchingTaskModePanel waits for its task's issue");
    }
}
