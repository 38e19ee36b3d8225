// Pending: temporary until VisualizationPanelUI.cs compiles; delete then.
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Placeholder of the panel in VisualizationPanelUI.cs.
/// </summary>
public class VisualizationPanelUI : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("VisualizationPanelUI waits for its task's issue");
    public override void FocusLost() => throw new NotSupportedException("VisualizationPanelUI waits for its task's issue");
    public void ShowVisualization(AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("VisualizationPanelUI waits for its task's issue");
}
