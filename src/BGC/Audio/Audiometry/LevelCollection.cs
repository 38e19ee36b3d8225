using System.Collections.Generic;
using System.Linq;
using LightJson;

namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// The calibrated levels of one signal: per level in dB SPL, the attenuation of each ear.
    /// </summary>
    public class LevelCollection
    {
        public class CalibrationPoint
        {
            public double LevelSPL { get; }
            public double LeftAttenuation { get; }
            public double RightAttenuation { get; }

            /// <summary>
            /// Reads {"LevelSPL", "LeftAttenuation", "RightAttenuation"}; a missing ear is NaN (not
            /// measured).
            /// </summary>
            public CalibrationPoint(JsonObject point)
            {
                LevelSPL = point["LevelSPL"].AsNumber;
                LeftAttenuation = point["LeftAttenuation"].IsNumber ? point["LeftAttenuation"].AsNumber : double.NaN;
                RightAttenuation = point["RightAttenuation"].IsNumber ? point["RightAttenuation"].AsNumber : double.NaN;
            }
        }

        public List<CalibrationPoint> Points { get; }

        public LevelCollection(JsonArray points)
        {
            Points = points.Select(p => new CalibrationPoint(p.AsJsonObject)).ToList();
        }
    }
}
