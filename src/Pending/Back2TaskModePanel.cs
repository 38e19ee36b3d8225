// Pending: temporary until the Back2/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace BACK2.Task
{
    /// <summary>
    /// Placeholder of the panel in the Back2/ task (#9).
    /// </summary>
    public class Back2TaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("Back2TaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("Back2TaskModePanel waits for its task's issue");
        public void BeginTask(Back2TaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("Back2TaskModePanel waits for its task's issue");
    }
}
