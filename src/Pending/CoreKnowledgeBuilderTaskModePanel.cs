// Pending: temporary until the CoreKnowledgeBuilder/ task (#10) compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in the CoreKnowledgeBuilder/ task (#10).
/// </summary>
public class CoreKnowledgeBuilderTaskModePanel : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("CoreKnowledgeBuilderTaskModePanel waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("CoreKnowledgeBuilderTaskModePanel waits for its task's issue");
    public void BeginTask(CoreKnowledgeBuilderTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("CoreKnowledgeBuilderTaskModePanel waits for its task's issue");
}
