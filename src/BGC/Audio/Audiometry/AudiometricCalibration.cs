using System.IO;
using BGC.IO;
using LightJson;

namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// The device's audiometric calibration, kept in &lt;data&gt;/Calibration/CalibrationProfile.json.
    /// </summary>
    public static class AudiometricCalibration
    {
        /// <summary>
        /// The largest calibration or validation error, in dB, still shown as acceptable.
        /// </summary>
        private const double CalibrationErrorThreshold = 2.0;

        public static double GetCalibrationErrorThreshold() => CalibrationErrorThreshold;

        public static bool HasCalibrationProfile() => GetCalibrationProfile() != null;

        /// <summary>
        /// The profile in the data folder, read anew on each call; null when there is none.
        /// </summary>
        public static CalibrationProfile GetCalibrationProfile()
        {
            string path = DataManagement.PathForDataFile("Calibration", "CalibrationProfile.json", false);
            return File.Exists(path) ? new CalibrationProfile(JsonValue.Parse(File.ReadAllText(path)).AsJsonObject) : null;
        }
    }
}
