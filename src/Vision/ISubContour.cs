using UnityEngine;

namespace Vision
{
    /// <summary>
    /// One curve of a contour, walked from t = 0 to 1: its points lie in [-1, 1] on both axes and
    /// its tangents are unit vectors.
    /// </summary>
    public interface ISubContour
    {
        bool IsClosed { get; }

        Vector2 GetPosition(float t);

        Vector2 GetTangent(float t);
    }
}
