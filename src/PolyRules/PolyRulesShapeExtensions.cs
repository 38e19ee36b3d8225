/*
 * Gives the vertex count used to draw each PolyRulesShape and picks a random shape by integer
 * value.
 */
using UnityEngine;

namespace PolyRules
{
    public static class PolyRulesShapeExtensions
    {
        /// <summary>
        /// Square and Diamond both give 4 vertices, and Circle is drawn as a 300-sided polygon.
        /// Unknown shapes log an error and fall back to 4.
        /// </summary>
        public static int GetNumVerts(this PolyRulesShape shape)
        {
            switch (shape)
            {
                case PolyRulesShape.Triangle:
                    return 3;
                case PolyRulesShape.Square:
                    return 4;
                case PolyRulesShape.Pentagon:
                    return 5;
                case PolyRulesShape.Hexagon:
                    return 6;
                case PolyRulesShape.Septagon:
                    return 7;
                case PolyRulesShape.Octagon:
                    return 8;
                case PolyRulesShape.Alien:
                    return 9;
                case PolyRulesShape.Circle:
                    return 300;
                case PolyRulesShape.Diamond:
                    return 4;
                default:
                    Debug.LogError($"Unexpected Shape: {shape}");
                    return 4;
            }
        }

        public static PolyRulesShape RandomShape()
        {
            // Unity's integer Random.Range excludes its upper bound, so this yields values 0
            // through 7 only. Any member with a higher value is never chosen.
            return (PolyRulesShape) Random.Range(0, 8);
        }
    }
}
