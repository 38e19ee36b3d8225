// Pending: temporary until the DmccSternberg/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace DMCC.Task
{
    /// <summary>
    /// Placeholder of the panel in the DmccSternberg/ task (#9).
    /// </summary>
    public class DmccSternbergTaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("DmccSternbergTaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("DmccSternbergTaskModePanel waits for its task's issue");
        public void BeginTask(DmccSternbergTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DmccSternbergTaskModePanel waits for its task's issue");
    }
}
