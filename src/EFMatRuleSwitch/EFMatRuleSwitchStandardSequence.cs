/*
 * Holds the settings used to generate the rule-switch assessment sequence and shows them as
 * editable fields. The settings are the numbers of mixed, colour and shape sets, the longest runs
 * allowed for each type, and which single phase comes first. The class attributes declare each
 * field's key, title and numbers, and each property is tied to its field through the same key.
 */
using BGC.Parameters;
using EFMatCongruency;
using SequenceGeneratorAlgorithm;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The standard rule-switch assessment sequence settings: sets per phase, the longest runs of
    /// one problem, colour or shape type, and which single phase comes first.
    /// </summary>
    [PropertyChoiceTitle("Standard Sequence", "EFMatRuleSwitchStandardSequence")]
    [IntFieldDisplay("MixedAssessmentSets", "Mixed Assessment Sets", 8, 0, int.MaxValue)]
    [IntFieldDisplay("ColorAssessmentSets", "Color Assessment Sets", 4, 0, int.MaxValue)]
    [IntFieldDisplay("ShapeAssessmentSets", "Shape Assessment Sets", 4, 0, int.MaxValue)]
    [IntFieldDisplay("MaxRepeatProblemType", "Max Repeat Problem Type", 4, 0, int.MaxValue)]
    [IntFieldDisplay("MaxRepeatColorType", "Max Repeat Color Type", 4, 0, int.MaxValue)]
    [IntFieldDisplay("MaxRepeatShapeType", "Max Repeat Shape Type", 4, 0, int.MaxValue)]
    [EnumDropdownDisplay("FirstAssessment", "First Assessment", 0, "GetFirstAssessment")]
    public class EFMatRuleSwitchStandardSequence : CommonPropertyGroup, ISequenceGeneratorAlgorithm
    {
        [DisplayInputField("MixedAssessmentSets")] public int MixedAssessmentSets { get; set; }
        [DisplayInputField("ColorAssessmentSets")] public int ColorAssessmentSets { get; set; }
        [DisplayInputField("ShapeAssessmentSets")] public int ShapeAssessmentSets { get; set; }
        [DisplayInputField("MaxRepeatProblemType")] public int MaxRepeatProblemType { get; set; }
        [DisplayInputField("MaxRepeatColorType")] public int MaxRepeatColorType { get; set; }
        [DisplayInputField("MaxRepeatShapeType")] public int MaxRepeatShapeType { get; set; }
        [DisplayInputField("FirstAssessment")] public EFMatCongruencyDatasetItem.FirstAssessment FirstAssessment { get; set; }

        /// <summary>
        /// Options for the FirstAssessment dropdown named in its attribute. Each option pairs the
        /// enum's integer value with its label, with Shapes listed before Colors.
        /// </summary>
        public static System.Collections.Generic.List<ValueNamePair> GetFirstAssessment() => new System.Collections.Generic.List<ValueNamePair>
        {
            new ValueNamePair((int)EFMatCongruencyDatasetItem.FirstAssessment.Shapes, "Shapes"),
            new ValueNamePair((int)EFMatCongruencyDatasetItem.FirstAssessment.Colors, "Colors")
        };
    }
}
