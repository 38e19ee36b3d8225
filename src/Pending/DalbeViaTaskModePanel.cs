// Pending: temporary until the DalbeVia/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace JALTANEX.Task
{
    /// <summary>
    /// Placeholder of the panel in the DalbeVia/ task (#9).
    /// </summary>
    public class DalbeViaTaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("DalbeViaTaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("DalbeViaTaskModePanel waits for its task's issue");
        public void BeginTask(DalbeViaTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DalbeViaTaskModePanel waits for its task's issue");
    }
}
