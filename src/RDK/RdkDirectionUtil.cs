using System;
using UnityEngine;

namespace RDK
{
    /// <summary>
    /// Unit direction vectors for dots. The only aperture is the flat CircularAperture, so
    /// directions stay in the X-Y plane with Z at 0.
    /// </summary>
    public static class RdkDirectionUtil
    {
        /// <summary>
        /// Degrees counter-clockwise from +X (right), so 90 is +Y (up).
        /// </summary>
        public static void FromDegrees(float degrees, out float dx, out float dy, out float dz)
        {
            float radians = degrees * Mathf.Deg2Rad;
            dx = Mathf.Cos(radians);
            dy = Mathf.Sin(radians);
            dz = 0f;
        }

        /// <summary>
        /// A direction with every angle equally likely.
        /// </summary>
        public static void Random(IAperture aperture, out float dx, out float dy, out float dz, System.Random rng)
        {
            float angle = (float)(rng.NextDouble() * 2.0 * Math.PI);
            dx = Mathf.Cos(angle);
            dy = Mathf.Sin(angle);
            dz = 0f;
        }

        /// <summary>
        /// A direction at most halfRange radians either side of (cx, cy), the offset drawn from the
        /// given distribution.
        /// </summary>
        public static void RandomInRange(IAperture aperture, float cx, float cy, float cz, float halfRange,
            DirectionRangeDistribution distribution, out float dx, out float dy, out float dz, System.Random rng)
        {
            float angle = Mathf.Atan2(cy, cx) + RandomOffset(halfRange, distribution, rng);
            dx = Mathf.Cos(angle);
            dy = Mathf.Sin(angle);
            dz = 0f;
        }

        /// <summary>
        /// An angle from -halfRange to halfRange.
        /// </summary>
        private static float RandomOffset(float halfRange, DirectionRangeDistribution distribution, System.Random rng)
        {
            if (halfRange <= 0f)
            {
                return 0f;
            }

            if (distribution == DirectionRangeDistribution.Uniform)
            {
                return (float)((rng.NextDouble() * 2.0 - 1.0) * halfRange);
            }

            // Box-Muller normal draws, redrawn until one lands inside the range (about 95% do).
            double sigma = halfRange * 0.5;
            while (true)
            {
                double u1 = 1.0 - rng.NextDouble();
                double u2 = rng.NextDouble();
                double normal = Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
                double value = normal * sigma;
                if (Math.Abs(value) <= halfRange)
                {
                    return (float)value;
                }
            }
        }
    }
}
