// Pending: temporary until the VelveTor/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace JALTANEX.Task
{
    /// <summary>
    /// Placeholder of the panel in the VelveTor/ task (#9).
    /// </summary>
    public class VelveTorTaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("VelveTorTaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("VelveTorTaskModePanel waits for its task's issue");
        public void BeginTask(VelveTorTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("VelveTorTaskModePanel waits for its task's issue");
    }
}
