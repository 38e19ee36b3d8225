using UnityEngine;

namespace BGC.Mathematics;

/// <summary>
/// Draws smooth curves through pixel points into a texture: cubic (Catmull-Rom) segments between
/// each point and the next, set pixel by pixel in one colour.
/// </summary>
public static class BezierCurves
{
    /// <summary>
    /// The curve from the first point to the last.
    /// </summary>
    public static void PlotCubicSpline(int[] x, int[] y, Texture2D texture, Color color)
    {
        Plot(x, y, texture, color, closed: false);
    }

    /// <summary>
    /// The curve through every point and back from the last to the first.
    /// </summary>
    public static void PlotCubicSplineClosedCurve(int[] x, int[] y, Texture2D texture, Color color)
    {
        Plot(x, y, texture, color, closed: true);
    }

    private static void Plot(int[] x, int[] y, Texture2D texture, Color color, bool closed)
    {
        int n = x.Length;
        int segments = closed ? n : n - 1;
        for (int i = 0; i < segments; i++)
        {
            Vector2 p0 = Point(x, y, i - 1, closed), p1 = Point(x, y, i, closed);
            Vector2 p2 = Point(x, y, i + 1, closed), p3 = Point(x, y, i + 2, closed);
            // Enough steps that neighbouring samples are at most a pixel apart.
            int steps = Mathf.Max(1, Mathf.CeilToInt(Vector2.Distance(p1, p2)) * 2);
            for (int s = 0; s <= steps; s++)
            {
                float t = (float)s / steps;
                Vector2 p = 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t * t
                    + (3f * p1 - p0 - 3f * p2 + p3) * t * t * t);
                texture.SetPixel(Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y), color);
            }
        }
    }

    /// <summary>
    /// Point i, wrapping round on a closed curve and held at the ends of an open one.
    /// </summary>
    private static Vector2 Point(int[] x, int[] y, int i, bool closed)
    {
        int n = x.Length;
        i = closed ? ((i % n) + n) % n : Mathf.Clamp(i, 0, n - 1);
        return new Vector2(x[i], y[i]);
    }
}
