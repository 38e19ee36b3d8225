/*
 * Holds the current trial item and its correct properties, and turns those properties into a short
 * rule phrase.
 */
using PolyRules;

namespace GoNoGo {
    public class GoNoGoTaskViewItemConfig {
        public GoNoGoTaskDatasetItem Trial;
        public PolyRulesPropertySet CorrectProperties;

        /// <summary>
        /// Each part that is null is left out, except the shape, which falls back to the word
        /// "shape". For example, a null size, color "Red", shape "Circle" and texture "Stripes"
        /// give "Red Circle with Stripes"; if all four are null the result is "shape".
        /// </summary>
        public string GetRuleText() {
            string sizeString = CorrectProperties.SizeMultiplier != null ? $"{CorrectProperties.SizeMultiplier} " : "";
            string colorString = CorrectProperties.InnerColor != null ? $"{CorrectProperties.InnerColor} " : "";
            string shapeString = CorrectProperties.Shape != null ? $"{CorrectProperties.Shape}" : "shape";
            string textureString = CorrectProperties.Texture != null ? $" with {CorrectProperties.Texture}" : "";

            return sizeString + colorString + shapeString + textureString;
        }
    }
}
