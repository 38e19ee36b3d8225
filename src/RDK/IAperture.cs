using System;

namespace RDK
{
    /// <summary>
    /// The area, in pixels around the origin, that the dots are placed in.
    /// </summary>
    public interface IAperture
    {
        /// <summary>
        /// Draws a point uniformly from inside the aperture.
        /// </summary>
        void RandomPointInside(out float x, out float y, out float z, Random rng);
    }
}
