using System;
using System.Globalization;
using LightJson;

namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// A validation of a calibration: when it was made, and per signal the levels played and
    /// measured. A signal the validation did not measure is null.
    /// </summary>
    public class ValidationResults
    {
        public DateTime ValidationDate { get; }
        public ValidationFrequencyCollection PureTone { get; }
        public ValidationFrequencyCollection Narrowband { get; }
        public ValidationFrequencyCollection.ValidationLevelCollection Broadband { get; }
        public ValidationFrequencyCollection Oscillator { get; }

        /// <summary>
        /// Reads a validation file: {"ValidationDate", "PureTone", "Narrowband", "Oscillator" (lists
        /// of {"Frequency", "Levels"}), "Broadband" (a list of levels)}.
        /// </summary>
        public ValidationResults(JsonObject results)
        {
            ValidationDate = DateTime.Parse(results["ValidationDate"].AsString, CultureInfo.InvariantCulture);
            PureTone = Frequencies(results["PureTone"]);
            Narrowband = Frequencies(results["Narrowband"]);
            Oscillator = Frequencies(results["Oscillator"]);
            Broadband = results["Broadband"].IsJsonArray
                ? new ValidationFrequencyCollection.ValidationLevelCollection(results["Broadband"].AsJsonArray)
                : null;
        }

        private static ValidationFrequencyCollection Frequencies(JsonValue points) =>
            points.IsJsonArray ? new ValidationFrequencyCollection(points.AsJsonArray) : null;
    }
}
