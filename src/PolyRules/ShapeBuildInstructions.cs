using System.Linq;
using LightJson;

namespace PolyRules
{
    /// <summary>
    /// A complete description of a shape to build: outline, border, fill colour (or a hex code),
    /// size, texture, rotation, position and nested child shapes. Property sets
    /// (PolyRulesPropertySet) are applied on top of it.
    /// </summary>
    public class ShapeBuildInstructions
    {
        public PolyRulesShape Shape;
        public float BorderThickness;
        public PolyRulesColor BorderColor;
        public PolyRulesColor InnerColor;
        public string InnerColorHexVal;
        public PolyRulesSize SizeMultiplier;
        public PolyRulesTexture Texture;
        public float Rotation;
        public float Position;
        public bool AllowIrregularGeometry;
        public float[] PercentageInwards;
        public ShapeBuildInstructions[] Children = new ShapeBuildInstructions[0];

        /// <summary>
        /// A new plain shape each time: a medium white square with no texture and no children.
        /// </summary>
        public static ShapeBuildInstructions GenericShape => new ShapeBuildInstructions
        {
            Shape = PolyRulesShape.Square,
            InnerColor = PolyRulesColor.White,
            InnerColorHexVal = "",
            SizeMultiplier = PolyRulesSize.Medium,
            Texture = PolyRulesTexture.None
        };

        /// <summary>
        /// A deep copy: children and the inward percentages are copied too.
        /// </summary>
        public ShapeBuildInstructions Clone()
        {
            var clone = (ShapeBuildInstructions)MemberwiseClone();
            clone.PercentageInwards = PercentageInwards?.ToArray();
            clone.Children = Children?.Select(x => x.Clone()).ToArray();
            return clone;
        }

        /// <summary>
        /// How the shape reads: "Large Red Circle with Stripes, 2 inside"; the texture and the
        /// children only when there are.
        /// </summary>
        public override string ToString()
        {
            string texture = Texture == PolyRulesTexture.None ? "" : $" with {Texture}";
            string children = Children == null || Children.Length == 0 ? "" : $", {Children.Length} inside";
            return $"{SizeMultiplier} {InnerColor} {Shape}{texture}{children}";
        }

        /// <summary>
        /// Every property under its own name; the hex code only when one is set.
        /// </summary>
        public JsonValue ToJson()
        {
            var json = new JsonObject
            {
                { nameof(Shape), Shape.ToString() },
                { nameof(BorderThickness), BorderThickness },
                { nameof(InnerColor), InnerColor.ToString() },
                { nameof(SizeMultiplier), SizeMultiplier.ToString() },
                { nameof(Texture), Texture.ToString() },
                { nameof(Rotation), Rotation },
                { nameof(Position), Position },
                { nameof(AllowIrregularGeometry), AllowIrregularGeometry },
                { nameof(Children), new JsonArray((Children ?? new ShapeBuildInstructions[0]).Select(x => x.ToJson())) }
            };
            if (!string.IsNullOrEmpty(InnerColorHexVal))
            {
                json.Add(nameof(InnerColorHexVal), InnerColorHexVal);
            }
            return json;
        }
    }
}
