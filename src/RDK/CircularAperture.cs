using System;

namespace RDK
{
    /// <summary>
    /// A flat disc of the given radius in pixels, centred on the origin.
    /// </summary>
    public class CircularAperture : IAperture
    {
        public float Radius { get; }

        public CircularAperture(float radius)
        {
            Radius = radius;
        }

        /// <summary>
        /// The square root on the radius spreads points evenly over the area instead of crowding
        /// the centre.
        /// </summary>
        public void RandomPointInside(out float x, out float y, out float z, Random rng)
        {
            float r = Radius * (float)Math.Sqrt(rng.NextDouble());
            float angle = (float)(rng.NextDouble() * 2.0 * Math.PI);
            x = r * (float)Math.Cos(angle);
            y = r * (float)Math.Sin(angle);
            z = 0f;
        }
    }
}
