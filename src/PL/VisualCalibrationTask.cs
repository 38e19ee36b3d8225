using System;
using BGC.UI.Panels;

namespace PL
{
    /// <summary>
    /// The PL visual calibration screen; it is not in the build.
    /// </summary>
    public class VisualCalibrationTask : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("VisualCalibrationTask");
        public override void FocusLost() => throw new NotSupportedException("VisualCalibrationTask");
        public void Initialize(MenuManager menuManager) => throw new NotSupportedException("VisualCalibrationTask");
    }
}
