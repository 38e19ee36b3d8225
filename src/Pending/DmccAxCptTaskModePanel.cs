// Pending: temporary until the DmccAxCpt/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace DMCC.Task
{
    /// <summary>
    /// Placeholder of the panel in the DmccAxCpt/ task (#9).
    /// </summary>
    public class DmccAxCptTaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("DmccAxCptTaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("DmccAxCptTaskModePanel waits for its task's issue");
        public void BeginTask(DmccAxCptTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DmccAxCptTaskModePanel waits for its task's issue");
    }
}
