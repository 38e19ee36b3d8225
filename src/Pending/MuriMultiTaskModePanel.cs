// Pending: temporary until the MuriMulti/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace MuriMulti.Starter
{
    /// <summary>
    /// Placeholder of the panel in the MuriMulti/ task (#9).
    /// </summary>
    public class MuriMultiTaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("MuriMultiTaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("MuriMultiTaskModePanel waits for its task's issue");
        public void BeginTask(MuriMultiTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("MuriMultiTaskModePanel waits for its task's issue");
    }
}
