using UnityEngine;

namespace BGC.Extensions;

/// <summary>
/// Helpers for Vector2.
/// </summary>
public static class Vector2Extensions
{
    /// <summary>
    /// The smaller of the two components.
    /// </summary>
    public static float Min(this Vector2 vector) => Mathf.Min(vector.x, vector.y);
}
