using System;
using BGC.UI.Panels;

namespace PodLuminanceCalibration
{
    /// <summary>
    /// PL luminance calibration screen; the calibration is not in the build.
    /// </summary>
    public class LuminanceCalibrationUI : ModePanel
    {
        public override void FocusAcquired() => throw new NotSupportedException("LuminanceCalibrationUI");
        public override void FocusLost() => throw new NotSupportedException("LuminanceCalibrationUI");
        public void Initialize(MenuManager menuManager) => throw new NotSupportedException("LuminanceCalibrationUI");
    }
}
