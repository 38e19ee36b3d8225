using System;
using System.Globalization;
using LightJson;

namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// An audiometric calibration of the sound device: when it was made, and the measured
    /// attenuations of pure tones, narrowband and broadband noise and the oscillator. A signal the
    /// calibration did not measure is null.
    /// </summary>
    public class CalibrationProfile
    {
        public DateTime CalibrationDate { get; }
        public FrequencyCollection PureTone { get; }
        public FrequencyCollection Narrowband { get; }
        public LevelCollection Broadband { get; }
        public FrequencyCollection Oscillator { get; }

        /// <summary>
        /// Reads a profile file: {"CalibrationDate", "PureTone", "Narrowband", "Oscillator" (lists of
        /// {"Frequency", "Levels"}), "Broadband" (a list of levels)}.
        /// </summary>
        public CalibrationProfile(JsonObject profile)
        {
            CalibrationDate = DateTime.Parse(profile["CalibrationDate"].AsString, CultureInfo.InvariantCulture);
            PureTone = Frequencies(profile["PureTone"]);
            Narrowband = Frequencies(profile["Narrowband"]);
            Oscillator = Frequencies(profile["Oscillator"]);
            Broadband = profile["Broadband"].IsJsonArray ? new LevelCollection(profile["Broadband"].AsJsonArray) : null;
        }

        private static FrequencyCollection Frequencies(JsonValue points) =>
            points.IsJsonArray ? new FrequencyCollection(points.AsJsonArray) : null;
    }
}
