// Pending: temporary until Pod/ViewPodCalibrationPanel.cs compiles; delete then.
using System;
using BGC.UI.Panels;

namespace Pod
{
    /// <summary>
    /// Placeholder of the panel in Pod/ViewPodCalibrationPanel.cs.
    /// </summary>
    public class ViewPodCalibrationPanel : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("ViewPodCalibrationPanel waits for its task's issue");
        public override void FocusLost() => throw new NotSupportedException("ViewPodCalibrationPanel waits for its task's issue");
        public void Initialize(MenuManager menuManager) => throw new NotSupportedException("ViewPodCalibrationPanel waits for its task's issue");
    }
}
