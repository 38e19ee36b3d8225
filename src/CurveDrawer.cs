using System.Collections.Generic;
using UnityEngine;
using Vector3 = System.Numerics.Vector3;

/// <summary>
/// Draws a Catmull-Rom curve through the given points on the attached LineRenderer.
/// </summary>
[RequireComponent(typeof(LineRenderer))]
public class CurveDrawer : MonoBehaviour
{
    public LineRenderer lineRenderer;

    // Method to receive the control points and draw the line
    public void DrawCurve(UnityEngine.Vector3[] points)
    {
        // With fewer than two points there is no segment to draw, and the renderer keeps its
        // previous line.
        if (points.Length < 2)
        {
            return;
        }

        // Sample the curve through the control points
        UnityEngine.Vector3[] vector3s = CalculateCatmullRomCurvePoints(points, 10);
        // Set the number of points in the LineRenderer
        lineRenderer.positionCount = vector3s.Length;

        // Set the positions
        lineRenderer.SetPositions(vector3s);
    }
    
    /// <summary>
    /// Calculates points for a Catmull-Rom spline, which is a type of spline that passes through all given points.
    /// </summary>
    /// <param name="controlPoints">The control points for the spline.</param>
    /// <param name="segments">The number of segments to sample between control points.</param>
    /// <returns>An array of points that form the Catmull-Rom spline.</returns>
    private UnityEngine.Vector3[] CalculateCatmullRomCurvePoints(UnityEngine.Vector3[] controlPoints, int segments)
    {
        // Each of the n-1 spans gives segments+1 samples, because j runs to segments inclusive;
        // the endpoint of one span repeats as the start of the next. Example: 4 points with 10
        // segments give 33 samples.
        if (controlPoints.Length < 2)
        {
            // Not enough points to form a curve
            return new UnityEngine.Vector3[0];
        }

        // List to hold all the points on the curve
        List<UnityEngine.Vector3> curvePoints = new List<UnityEngine.Vector3>();

        // Iterate over each segment of the curve
        for (int i = 0; i < controlPoints.Length - 1; i++)
        {
            // Define the four points needed for Catmull-Rom interpolation
            UnityEngine.Vector3 p0 = i == 0 ? controlPoints[i] : controlPoints[i - 1];
            // At the two ends the missing neighbour is replaced by a copy of the endpoint, so the
            // curve still starts and ends exactly on the first and last points.
            UnityEngine.Vector3 p1 = controlPoints[i];
            UnityEngine.Vector3 p2 = controlPoints[i + 1];
            UnityEngine.Vector3 p3 = (i + 2 < controlPoints.Length) ? controlPoints[i + 2] : controlPoints[i + 1];

            // Calculate points along this segment
            for (int j = 0; j <= segments; j++)
            {
                float t = (float)j / segments;
                UnityEngine.Vector3 point = CalculateCatmullRomPoint(p0, p1, p2, p3, t);
                curvePoints.Add(point);
            }
        }

        return curvePoints.ToArray();
    }

    /// <summary>
    /// Interpolates a point on a Catmull-Rom spline using the standard Catmull-Rom equation.
    /// </summary>
    /// <param name="p0">The first control point.</param>
    /// <param name="p1">The second control point, which the curve passes through.</param>
    /// <param name="p2">The third control point, which the curve passes through.</param>
    /// <param name="p3">The fourth control point.</param>
    /// <param name="t">The interpolation factor, where 0 <= t <= 1.</param>
    /// <returns>The interpolated point on the Catmull-Rom spline.</returns>
    private UnityEngine.Vector3 CalculateCatmullRomPoint(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3, float t)
    {
        // At t=0 the result is p1 and at t=1 it is p2, so the curve passes through every control
        // point.
        float t2 = t * t;
        float t3 = t2 * t;

        // Catmull-Rom equation
        return 0.5f * ((2.0f * p1) +
                       (-p0 + p2) * t +
                       (2.0f * p0 - 5.0f * p1 + 4.0f * p2 - p3) * t2 +
                       (-p0 + 3.0f * p1 - 3.0f * p2 + p3) * t3);
    }
}
