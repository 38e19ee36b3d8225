using System;
using System.Linq;
using LightJson;

namespace PolyRules
{
    /// <summary>
    /// Represents a set of instructions for constructing a shape that
    /// may be partial.
    /// </summary>
    public class PolyRulesPropertySet
    {
        public PolyRulesShape? Shape;
        public float? BorderThickness;
        public PolyRulesColor? BorderColor;
        public PolyRulesColor? InnerColor;
        public string InnerColorHexVal;
        public PolyRulesSize? SizeMultiplier;
        public PolyRulesTexture? Texture;
        public float? Rotation;
        public float? Position;
        public PolyRulesPropertySet[] Children;
        public bool? AllowIrregularGeometry;
        public float[] PercentageInwards;
        
        /// <summary>
        /// While applying a property set it is my assumption that the first
        /// element of the children set corresponds to the first element
        /// of the provided instructions set. 
        /// </summary>
        /// <param name="instructions">The instructions set to modify</param>
        /// <param name="createMissingChildren">If the instructions are missing children but the
        /// property set has children, only the existing children are modified if this parameter
        /// is false, otherwise it creates a default child in the instructions set</param>
        public void ApplyTo(ShapeBuildInstructions instructions, bool createMissingChildren = true)
        {
            if (Shape != null)
                instructions.Shape = Shape.Value;
            if (BorderThickness != null)
                instructions.BorderThickness = BorderThickness.Value;
            if (BorderColor != null)
                instructions.BorderColor = BorderColor.Value;
            if (InnerColor != null)
                instructions.InnerColor = InnerColor.Value;
            if (!string.IsNullOrEmpty(InnerColorHexVal))
                instructions.InnerColorHexVal = InnerColorHexVal;
            if (SizeMultiplier != null)
                instructions.SizeMultiplier = SizeMultiplier.Value;
            if (Texture != null)
                instructions.Texture = Texture.Value;
            if (Rotation != null)
                instructions.Rotation = Rotation.Value;
            if (Position != null)
                instructions.Position = Position.Value;
            if (AllowIrregularGeometry != null)
                instructions.AllowIrregularGeometry = AllowIrregularGeometry.Value;
            // The array is shared by reference, not copied, so later edits to either side show in
            // both.
            if (PercentageInwards != null)
                instructions.PercentageInwards = PercentageInwards;
            
            if (Children != null)
            {
                // Missing child instructions are filled from GenericShape; existing ones keep
                // their position, so child i here always pairs with child i there.
                if (createMissingChildren)
                {
                    if (instructions.Children == null)
                    {
                        instructions.Children = new ShapeBuildInstructions[Children.Length];
                        for (int i = 0; i < Children.Length; i++)
                        {
                            instructions.Children[i] = ShapeBuildInstructions.GenericShape;
                        }
                    }
                    else if (instructions.Children.Length < Children.Length)
                    {
                        var newBuilderArray = new ShapeBuildInstructions[Children.Length];
                        for (int i = 0; i < instructions.Children.Length; i++)
                        {
                            newBuilderArray[i] = instructions.Children[i];
                        }

                        for (int i = instructions.Children.Length; i < Children.Length; i++)
                        {
                            newBuilderArray[i] = ShapeBuildInstructions.GenericShape;
                        }
                        
                        instructions.Children = newBuilderArray;
                    }
                }

                if (instructions.Children != null)
                {
                    // Without creating missing children, surplus property-set children are ignored
                    // and surplus instruction children stay untouched.
                    for (int i = 0; i < Math.Min(Children.Length, instructions.Children.Length); i++)
                    {
                        Children[i].ApplyTo(instructions.Children[i], createMissingChildren);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the provided property set into a json object where all of the set
        /// attributes have keys corresponding to the attribute name. For children an array
        /// of property sets is added to the object corresponding to Children.
        /// </summary>
        /// <returns>Json object having all of the set attributes of the property set.</returns>
        public JsonValue ToJson()
        {
            var jsonObject = new JsonObject();
            if (Shape != null) jsonObject.Add(nameof(Shape), Shape.Value.ToString());
            if (BorderThickness != null) jsonObject.Add(nameof(BorderThickness), BorderThickness.Value);
            if (BorderColor != null) jsonObject.Add(nameof(BorderColor), BorderColor.Value.ToString());
            if (InnerColor != null) jsonObject.Add(nameof(InnerColor), InnerColor.Value.ToString());
            // A hex value is written under its own key, which FromJson reads back after InnerColor.
            if (!string.IsNullOrEmpty(InnerColorHexVal)) jsonObject.Add(nameof(InnerColorHexVal), InnerColorHexVal);
            // Written under "SizeMultiplier"; FromJson reads the size from this key or "Size".
            if (SizeMultiplier != null) jsonObject.Add(nameof(SizeMultiplier), SizeMultiplier.Value.ToString());
            if (Texture != null) jsonObject.Add(nameof(Texture), Texture.Value.ToString());
            if (Rotation != null) jsonObject.Add(nameof(Rotation), Rotation.Value);
            if (Position != null) jsonObject.Add(nameof(Position), Position.Value);
            if (Children != null)
                jsonObject.Add(nameof(Children), new JsonArray(Children.Select(x => x.ToJson())));
            if (AllowIrregularGeometry != null) jsonObject.Add(nameof(AllowIrregularGeometry), AllowIrregularGeometry.Value);
            
            if (PercentageInwards != null)
                jsonObject.Add(nameof(PercentageInwards), new JsonArray(PercentageInwards.Select(x => new JsonValue(x))));
            return jsonObject;
        }

        public static PolyRulesPropertySet FromJson(JsonObject jsonObject)
        {
            var result = new PolyRulesPropertySet();
            // Keys are matched case-sensitively against field names; unknown keys only log a
            // warning.
            foreach (var (key, val) in jsonObject)
            {
                // I know all of my keys are concrete and won't ever fail to parse
                // given valid json but enums uses a weird TryParse thing so here we are.
                switch (key)
                {
                    case nameof(Shape):
                        result.Shape = ParseNullableEnum<PolyRulesShape>(val);
                        break;
                    case nameof(BorderThickness):
                        result.BorderThickness = (float) val.AsNumber;
                        break;
                    case nameof(InnerColor):
                        // A value that is not an enum name is treated as a hex code, with
                        // InnerColor set to MAX so it has no palette entry.
                        if (ParseNullableEnum<PolyRulesColor>(val).HasValue)
                        {
                            result.InnerColor = ParseNullableEnum<PolyRulesColor>(val);
                            result.InnerColorHexVal = "";
                        }
                        else
                        {
                            result.InnerColor = PolyRulesColor.MAX;
                            result.InnerColorHexVal = val.AsString;
                        }
                       
                        break;
                    case nameof(BorderColor):
                        result.BorderColor = ParseNullableEnum<PolyRulesColor>(val);
                        break;
                    case nameof(InnerColorHexVal):
                        result.InnerColorHexVal = val.AsString;
                        break;
                    case nameof(Texture):
                        result.Texture = ParseNullableEnum<PolyRulesTexture>(val);
                        break;
                    case "Size":
                    case nameof(SizeMultiplier):
                        result.SizeMultiplier = ParseNullableEnum<PolyRulesSize>(val);
                        break;
                    case nameof(Rotation):
                        result.Rotation = (float) val.AsNumber;
                        break;
                    case nameof(Position):
                        result.Position = (float)val.AsNumber;
                        break;
                    case nameof(Children):
                        // Every child entry must be a JSON object; the cast fails otherwise.
                        result.Children = val.AsJsonArray.Select(x => (JsonObject) x).Select(FromJson).ToArray();
                        break;
                    case nameof(AllowIrregularGeometry):
                        result.AllowIrregularGeometry = val.AsBoolean;
                        break;
                    case nameof(PercentageInwards):
                        result.PercentageInwards = val.AsJsonArray.Select(x => (float) x.AsNumber).ToArray();
                        break;
                    default:
                        UnityEngine.Debug.LogWarning("Unrecognized key in PolyRules json " + key);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Parses the given JsonValue into an enum if possible. Returns
        /// null otherwise.
        /// </summary>
        /// <param name="val">The json object whose string is converted into an enum</param>
        /// <typeparam name="T">The enum to convert to</typeparam>
        /// <returns>Null if conversion fails, the enum otherwise.</returns>
        private static T? ParseNullableEnum<T>(JsonValue val) where T : struct, Enum
        {
            // Enum.TryParse also accepts numeric strings, so "3" yields the enum value 3 even when
            // no member has that value.
            return Enum.TryParse(val.AsString, out T result) ? result : null;
        }
    }

    /// <summary>
    /// Represents a set of sorting rules on a set of property sets as
    /// nullable booleans. For all the rules that are non-null then
    /// the user is constrained to an answer on whether the property
    /// is the same or different. A true value indicates the property
    /// should be the same and a false value indicates it should be
    /// different.
    /// </summary>
    public class PolyRulesRuleSet
    {
        public string Id;
        public string DisplayText;
        public bool? Shape;
        public bool? Color;
        public bool? Texture;
        public bool? ChildCount;
        public bool? Size;

        /// <summary>
        /// Rules come out in a fixed order: Shape, Color, Texture, ChildCount, Size. A true value
        /// ("same") gives inverse false.
        /// </summary>
        public System.Collections.Generic.List<PolyRulesSortRule> ToRulesList()
        {
            var result = new System.Collections.Generic.List<PolyRulesSortRule>();
            if (Shape != null)
            {
                result.Add(new PolyRulesSortRule() {
                    property = PolyRulesMatchProperty.Shape, inverse = !Shape.Value
                });
            }

            if (Color != null)
            {
                result.Add(new PolyRulesSortRule()
                {
                    property = PolyRulesMatchProperty.Color,
                    inverse = !Color.Value
                });
            }

            if (Texture != null)
            {
                result.Add(new PolyRulesSortRule() {
                    property = PolyRulesMatchProperty.Texture, inverse = !Texture.Value
                });
            }

            if (ChildCount != null)
            {
                result.Add(new PolyRulesSortRule() {
                    property = PolyRulesMatchProperty.ChildCount, inverse = !ChildCount.Value
                });
            }

            if (Size != null)
            {
                result.Add(new PolyRulesSortRule() {
                    property = PolyRulesMatchProperty.Size, inverse = !Size.Value
                });
            }
            
            return result;
        }

        /// <summary>
        /// Produces a json object representing the ruleSet, there is assumed
        /// null checking on fields. For each of the non-null fields "Same"
        /// or "Different" is set to the corresponding value of the boolean
        /// based on if it is true or false. For example if Shape = true
        /// ToJson()[Shape] == "Same". If the value is Null, nothing will
        /// be in the json output.
        /// </summary>
        /// <returns>Json representation of the rules as they currently are set.</returns>
        public JsonValue ToJson()
        {
            var json = new JsonObject();
            // Id and DisplayText are always written, even when null.
            json.Add("Id", Id);
            json.Add("DisplayText", DisplayText);
            if(Shape != null) json.Add("Shape", RuleValToString(Shape));
            if(Color != null) json.Add("Color", RuleValToString(Color));
            if(Texture != null) json.Add("Texture", RuleValToString(Texture));
            if(ChildCount != null) json.Add("ChildCount", RuleValToString(ChildCount));
            if(Size != null) json.Add("Size", RuleValToString(Size));
            return json;
        }

        /// <summary>
        /// Converts a Json object into a rule set. Keys outside of the known set
        /// are ignored.
        /// </summary>
        /// <param name="jsonObject">The json object to convert.</param>
        /// <returns>The rule set read from the json object.</returns>
        public static PolyRulesRuleSet FromJson(JsonObject jsonObject)
        {
            var ruleSet = new PolyRulesRuleSet();
            foreach (var (key, val) in jsonObject)
            {
                switch (key)
                {
                    case "Id":
                        ruleSet.Id = val.AsString;
                        break;
                    case "DisplayText":
                        ruleSet.DisplayText = val.AsString;
                        break;
                    case "Shape":
                        ruleSet.Shape = ParseRuleString(val.AsString);
                        break;
                    case "Color":
                        ruleSet.Color = ParseRuleString(val.AsString);
                        break;
                    case "Texture":
                        ruleSet.Texture = ParseRuleString(val.AsString);
                        break;
                    case "ChildCount":
                        ruleSet.ChildCount = ParseRuleString(val.AsString);
                        break;
                    case "Size":
                        ruleSet.Size = ParseRuleString(val.AsString);
                        break;
                }
            }

            return ruleSet;
        }

        /// <summary>
        /// Converts a given string to be either same or different mapping
        /// to the true and false values respectively. Errors with a meaningful
        /// value otherwise.
        /// </summary>
        /// <param name="str">The json string value to convert</param>
        /// <returns>A nullable boolean that is true if the value is "same" and false if it is "different"</returns>
        /// <exception cref="ArgumentException">Thrown when the provided value is not same or different</exception>
        private static bool? ParseRuleString(string str)
        {
            // Matching ignores case, so "Same" and "SAME" parse too. A null string throws before
            // reaching the switch.
            switch (str.ToLower())
            {
                case "same":
                    return true;
                case "different":
                    return false;
                default:
                    throw new ArgumentException(str +
                                                " is not a valid option for an attribute in the RuleSet, must be 'same' or 'different'");
            }
        }

        /// <summary>
        /// Converts a nullable boolean value into either an empty string if the value is null, "same"
        /// if it has the value true, or "different" if it has the vlaue false.
        /// </summary>
        /// <param name="val">the nullable boolean</param>
        /// <returns>A string corresponding to the value.</returns>
        private static string RuleValToString(bool? val)
        {
            if (val == null)
                return "";
            return val == true ? "same" : "different";
        }
    }
}
