// Pending: temporary until QuizManager.cs (#10) compiles; delete then.
using System;
using BGC.UI.Panels;
using Stimuli;

namespace KnowledgeBuilder
{
    /// <summary>
    /// Placeholder of the panel in QuizManager.cs (#10).
    /// </summary>
    public class KBModePanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("KBModePanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("KBModePanel waits for its task's issue");
        public void BeginTask(KBStageInfo stageInfo) => throw new NotSupportedException("KBModePanel waits for its task's issue");
    }
}
