/*
 * Describes the unit circle as a closed contour whose only sub-contour is itself; t in [0, 1] maps
 * to the angle 2πt.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vision
{
    /// <summary>
    /// The unit circle, walked anticlockwise from (1, 0); its one sub-contour is its centre line.
    /// </summary>
    public class CircleContour : IContour, ISubContour
    {
        public ContourClass ContourClass => ContourClass.Circle;

        public bool IsClosed => true;

        /// <summary>
        /// Every index, not just 0, returns the circle itself.
        /// </summary>
        public ISubContour GetSubContour(int index) => this;

        public IEnumerable<ISubContour> GetSubContours()
        {
            yield return this;
        }

        public Vector2 GetPosition(float t)
        {
            // For example, t = 0.25 gives π/2 and the point (0, 1); t = 1 comes back to (1, 0).
            float angle = 2f * Mathf.PI * t;
            return new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
        }

        public Vector2 GetTangent(float t)
        {
            float angle = 2f * Mathf.PI * t;
            // This is the position turned a quarter turn anticlockwise, so it has length 1.
            return new Vector2(-Mathf.Sin(angle), Mathf.Cos(angle));
        }
    }
}
