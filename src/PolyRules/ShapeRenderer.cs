using UnityEngine;

namespace PolyRules
{
    /// <summary>
    /// Draws one layer of a shape from its build instructions inside its rect: the outline,
    /// colour and texture, faded by Alpha. Children are sized against ParentMultiplier and laid
    /// out within the UV range of the root's parent rect.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ShapeRenderer : MonoBehaviour
    {
        public RectTransform ParentRectTransform;
        public Vector2 minUV = Vector2.zero;
        public Vector2 maxUV = Vector2.one;
        public float ParentMultiplier = 1f;

        public float Alpha { get; set; } = 1f;

        /// <summary>
        /// The instructions of the shape drawn now.
        /// </summary>
        public ShapeBuildInstructions Instructions { get; private set; }

        /// <summary>
        /// The fill colour: the hex code when one is set, else the palette colour, at Alpha.
        /// </summary>
        public Color FillColor
        {
            get
            {
                Color color = string.IsNullOrEmpty(Instructions?.InnerColorHexVal)
                    ? (Instructions?.InnerColor ?? PolyRulesColor.White).ToColor()
                    : PolyRulesColorExtensions.HexToColor(Instructions.InnerColorHexVal);
                color.a *= Alpha;
                return color;
            }
        }

        public RectTransform rectTransform => (RectTransform)transform;

        public void BuildNewShape(ShapeBuildInstructions instructions)
        {
            Instructions = instructions;
            name = $"{instructions.SizeMultiplier} {instructions.InnerColor} {instructions.Shape}";
        }
    }
}
