// Pending: temporary until AssessmentSettingsUI.cs compiles; delete then.
using System;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in AssessmentSettingsUI.cs.
/// </summary>
public class AssessmentSettingsUI : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("AssessmentSettingsUI waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("AssessmentSettingsUI waits for its task's issue");
    public void Initialize(MenuManager menuManager) => throw new NotSupportedException("AssessmentSettingsUI waits for its task's issue");
    public void LoadAssessmentInfo(AssessmentInfo assessmentInfo) => throw new NotSupportedException("AssessmentSettingsUI waits for its task's issue");
    public void LoadLocalAssessmentInfo(LocalAssessmentStageInfo localAssessmentInfo) => throw new NotSupportedException("AssessmentSettingsUI waits for its task's issue");
}
