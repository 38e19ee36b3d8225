/*
 * Converts PolyRulesSize steps into uniform scale factors and draws random sizes, either from the
 * first four values or from an inclusive range.
 */
using UnityEngine;

namespace PolyRules
{
    public static class PolyRulesSizeExtensions
    {
        /// <summary>
        /// Both axes always get the same factor, from 0.8 for Smallest to 1.3 for Largest.
        /// Unmatched values log an error and return a scale of one.
        /// </summary>
        public static Vector2 ToVector2(this PolyRulesSize v)
        {
            switch (v)
            {
                case PolyRulesSize.Smallest:
                    return new Vector2(0.8f, 0.8f);
                case PolyRulesSize.Small:
                    return new Vector2(0.9f, 0.9f);
                case PolyRulesSize.Medium:
                    return Vector2.one;
                case PolyRulesSize.Large:
                    return new Vector2(1.1f, 1.1f);
                case PolyRulesSize.Largest:
                    return new Vector2(1.3f, 1.3f);
            }

            Debug.LogError($"No matching enumeration {v} found for size conversion");
            return Vector2.one;
        }

        public static PolyRulesSize RandomSize()
        {
            // The upper bound is exclusive, so the result is one of values 0 to 3.
            return (PolyRulesSize) Random.Range(0, 4);
        }

        public static PolyRulesSize RandomSize(PolyRulesSize minSize, PolyRulesSize maxSize)
        {
            // One is added to make maxSize inclusive: for minSize 1 and maxSize 3 the call is
            // Range(1, 4), giving 1, 2 or 3.
            return (PolyRulesSize) Random.Range((int) minSize, (int)maxSize + 1);
        }
    }
}
