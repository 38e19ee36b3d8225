using System.Collections.Generic;
using System.Linq;
using LightJson;

namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// The calibration of a signal measured per frequency: each frequency in Hz with its levels.
    /// </summary>
    public class FrequencyCollection
    {
        public class FrequencyPoint
        {
            public double Frequency { get; }
            public LevelCollection Levels { get; }

            public FrequencyPoint(JsonObject point)
            {
                Frequency = point["Frequency"].AsNumber;
                Levels = new LevelCollection(point["Levels"].AsJsonArray);
            }
        }

        public List<FrequencyPoint> Points { get; }

        public FrequencyCollection(JsonArray points)
        {
            Points = points.Select(p => new FrequencyPoint(p.AsJsonObject)).ToList();
        }
    }
}
