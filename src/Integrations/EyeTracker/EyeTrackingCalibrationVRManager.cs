using System.Threading.Tasks;

namespace Integrations.EyeTracker
{
    /// <summary>
    /// Eye-tracking calibration of a VR headset. No headset is attached on this platform, so a
    /// calibration is never available.
    /// </summary>
    public static class EyeTrackingCalibrationVRManager
    {
        /// <summary>
        /// Asks for a calibration and waits for it up to timeoutSeconds; returns false at once
        /// because none can run.
        /// </summary>
        public static Task<bool> RequestCalibrationAndWait(float timeoutSeconds) => Task.FromResult(false);
    }
}
