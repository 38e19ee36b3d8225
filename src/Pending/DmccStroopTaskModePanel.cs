// Pending: temporary until the DmccStroop/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace DMCC.Task
{
    /// <summary>
    /// Placeholder of the panel in the DmccStroop/ task (#9).
    /// </summary>
    public class DmccStroopTaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("DmccStroopTaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("DmccStroopTaskModePanel waits for its task's issue");
        public void BeginTask(DmccStroopTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DmccStroopTaskModePanel waits for its task's issue");
    }
}
