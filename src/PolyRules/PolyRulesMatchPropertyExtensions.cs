/*
 * Gives the readable name of a match property, in title case or lower case, for text built from
 * sort rules.
 */
namespace PolyRules
{
    public static class PolyRulesMatchPropertyExtensions
    {
        /// <summary>
        /// Declared without this, so it is called as a plain static method. ChildCount is the only
        /// member whose label is not its enum name. Unlisted values give an empty string.
        /// </summary>
        public static string ToDisplayString(PolyRulesMatchProperty prop, bool titleCase)
        {
            switch (prop)
            {
                case PolyRulesMatchProperty.Shape:
                case PolyRulesMatchProperty.Color:
                case PolyRulesMatchProperty.Texture:
                case PolyRulesMatchProperty.Size:
                    return titleCase ? prop.ToString() : prop.ToString().ToLower();
                case PolyRulesMatchProperty.ChildCount:
                    return titleCase ? "Child Count" : "child count";
                default:
                    return "";
            }
        }
    }
}
