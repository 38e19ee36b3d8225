using System.Collections.Generic;
using System.Linq;
using LightJson;

namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// The validation of a signal measured per frequency: each frequency in Hz with the levels
    /// played and the levels measured at each ear.
    /// </summary>
    public class ValidationFrequencyCollection
    {
        public class ValidationLevelCollection
        {
            public class ValidationPoint
            {
                public double AttemptedLevelSPL { get; }
                public double LeftLevelSPL { get; }
                public double RightLevelSPL { get; }

                /// <summary>
                /// Reads {"AttemptedLevelSPL", "LeftLevelSPL", "RightLevelSPL"}; a missing ear is
                /// NaN (not measured).
                /// </summary>
                public ValidationPoint(JsonObject point)
                {
                    AttemptedLevelSPL = point["AttemptedLevelSPL"].AsNumber;
                    LeftLevelSPL = point["LeftLevelSPL"].IsNumber ? point["LeftLevelSPL"].AsNumber : double.NaN;
                    RightLevelSPL = point["RightLevelSPL"].IsNumber ? point["RightLevelSPL"].AsNumber : double.NaN;
                }
            }

            public List<ValidationPoint> Points { get; }

            public ValidationLevelCollection(JsonArray points)
            {
                Points = points.Select(p => new ValidationPoint(p.AsJsonObject)).ToList();
            }
        }

        public class FrequencyPoint
        {
            public double Frequency { get; }
            public ValidationLevelCollection Levels { get; }

            public FrequencyPoint(JsonObject point)
            {
                Frequency = point["Frequency"].AsNumber;
                Levels = new ValidationLevelCollection(point["Levels"].AsJsonArray);
            }
        }

        public List<FrequencyPoint> Points { get; }

        public ValidationFrequencyCollection(JsonArray points)
        {
            Points = points.Select(p => new FrequencyPoint(p.AsJsonObject)).ToList();
        }
    }
}
