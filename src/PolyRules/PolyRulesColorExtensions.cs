/*
 * Maps the PolyRulesColor enum to Unity colors through a fixed palette indexed by each enum
 * member's integer value, turns HTML-style color strings into colors, and picks random colors.
 * Lookups that cannot be resolved log an error and return a visible fallback color instead of
 * throwing.
 */
using System.Linq;
using BGC.Extensions;
using UnityEngine;

namespace PolyRules
{
    public static class PolyRulesColorExtensions
    {
        /// <summary>
        /// Position matters: ToColor reads this array at the enum's integer value, so entries must
        /// stay in the same order as the enum members.
        /// </summary>
        private static readonly Color[] DefaultPalette =
        {
            new Color32(255, 30, 242, 255),
            new Color32(189, 30, 255, 255),
            new Color32(120, 61, 255, 255),
            new Color32(63, 124, 255, 255),
            new Color32(48, 182, 226, 255),
            new Color32(103, 255, 114, 255),
            new Color32(255, 243, 48, 255),
            new Color32(255, 193, 26, 255),
            new Color32(255, 162, 41, 255),
            new Color32(230, 35, 37, 255),
            Color.black,
            Color.white,
            Color.clear,
            new Color32(211, 211, 211, 255),
        };

        public static Color ToColor(this PolyRulesColor c)
        {
            // Any value at or past the palette length, for example a member declared after the
            // fourteenth, logs an error and gets magenta rather than an index exception.
            if((int)c >= DefaultPalette.Length)
            {
                Debug.LogError($"No color found in palette for Color {c.ToString()}.");
                return Color.magenta;
            }

            return DefaultPalette[((int)c)];
        }
        
        /// <summary>
        /// ColorUtility.TryParseHtmlString accepts strings such as "#RRGGBB" or a named color;
        /// anything it rejects gives white after logging an error.
        /// </summary>
        public static Color HexToColor(string hexCode)
        {
            if(!ColorUtility.TryParseHtmlString(hexCode, out Color res))
            {
                Debug.LogError($"No color found for given hex code. Defaulting to white.");
                return Color.white;
            }

            return res;
        }
        
        public static PolyRulesColor RandomColor()
        {
            // MAX, Clear, LightendPurple, Black and White are filtered out before one of the
            // remaining members is drawn with RandomValue.
            return System.Enum.GetValues(typeof(PolyRulesColor)).OfType<PolyRulesColor>() // I just need one color so I randomly choose from the enum
                .Where(x => x != PolyRulesColor.MAX && x != PolyRulesColor.Clear && x != PolyRulesColor.LightendPurple && x != PolyRulesColor.Black && x != PolyRulesColor.White).ToList()
                .RandomValue();
        }
    }
}
