// Pending: temporary until the MuriHub/ task (#9) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace MURI.Task
{
    /// <summary>
    /// Placeholder of the panel in the MuriHub/ task (#9).
    /// </summary>
    public class MuriHubTaskModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("MuriHubTaskModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("MuriHubTaskModePanel waits for its task's issue");
        public void BeginTask(MuriHubTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("MuriHubTaskModePanel waits for its task's issue");
    }
}
