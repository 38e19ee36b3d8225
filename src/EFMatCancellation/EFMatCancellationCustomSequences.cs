/*
 * Holds the custom cancellation row settings as raw texts. Each property is tied by its
 * DisplayInputField id to the StringFieldDisplay attribute of the same id, which gives it a title
 * and a default value. Nothing here parses or checks the texts; they are kept as typed.
 */
using BGC.Parameters;
using SequenceGeneratorAlgorithm;

namespace EFMatCancellation
{
    /// <summary>
    /// Custom cancellation rows: the percentage distributions of targets, colour foils and hard
    /// foils over the three cell groups ("a, b, c", summing to 100), and the per-row counts of each
    /// for practice, single and mixed blocks ("a, b, c").
    /// </summary>
    [PropertyChoiceTitle("Custom Sequences", "EFMatCancellationCustomSequences")]
    [StringFieldDisplay("TargetDistribution", "Target Distribution", "34, 33, 33")]
    [StringFieldDisplay("ColorFoilDistribution", "Color Foil Distribution", "34, 33, 33")]
    [StringFieldDisplay("HardFoilDistribution", "Hard Foil Distribution", "34, 33, 33")]
    [StringFieldDisplay("PracticeTargetAmount", "Practice Target Amount", "2, 2, 2")]
    [StringFieldDisplay("PracticeColorFoilAmount", "Practice Color Foil Amount", "2, 2, 2")]
    [StringFieldDisplay("PracticeHardFoilAmount", "Practice Hard Foil Amount", "2, 2, 2")]
    [StringFieldDisplay("SingleTargetAmount", "Single Target Amount", "2, 2, 2")]
    [StringFieldDisplay("SingleColorFoilAmount", "Single Color Foil Amount", "2, 2, 2")]
    [StringFieldDisplay("SingleHardFoilAmount", "Single Hard Foil Amount", "2, 2, 2")]
    [StringFieldDisplay("MixedTargetAmount", "Mixed Target Amount", "2, 2, 2")]
    [StringFieldDisplay("MixedColorFoilAmount", "Mixed Color Foil Amount", "2, 2, 2")]
    [StringFieldDisplay("MixedHardFoilAmount", "Mixed Hard Foil Amount", "2, 2, 2")]
    public class EFMatCancellationCustomSequences : CommonPropertyGroup, ISequenceGeneratorAlgorithm
    {
        /// <summary>
        /// The three distributions default to "34, 33, 33", which sums to 100. A text that does not
        /// sum to 100 is stored unchanged here.
        /// </summary>
        [DisplayInputField("TargetDistribution")] public string TargetDistribution { get; set; }
        [DisplayInputField("ColorFoilDistribution")] public string ColorFoilDistribution { get; set; }
        [DisplayInputField("HardFoilDistribution")] public string HardFoilDistribution { get; set; }
        /// <summary>
        /// Practice, single and mixed blocks each take three texts, one for targets, one for colour
        /// foils and one for hard foils. Every one of these texts defaults to "2, 2, 2".
        /// </summary>
        [DisplayInputField("PracticeTargetAmount")] public string PracticeTargetAmount { get; set; }
        [DisplayInputField("PracticeColorFoilAmount")] public string PracticeColorFoilAmount { get; set; }
        [DisplayInputField("PracticeHardFoilAmount")] public string PracticeHardFoilAmount { get; set; }
        [DisplayInputField("SingleTargetAmount")] public string SingleTargetAmount { get; set; }
        [DisplayInputField("SingleColorFoilAmount")] public string SingleColorFoilAmount { get; set; }
        [DisplayInputField("SingleHardFoilAmount")] public string SingleHardFoilAmount { get; set; }
        /// <summary>
        /// Keep each DisplayInputField id equal to its attribute id above. Renaming only one side
        /// unlinks the field from its title and default.
        /// </summary>
        [DisplayInputField("MixedTargetAmount")] public string MixedTargetAmount { get; set; }
        [DisplayInputField("MixedColorFoilAmount")] public string MixedColorFoilAmount { get; set; }
        [DisplayInputField("MixedHardFoilAmount")] public string MixedHardFoilAmount { get; set; }
    }
}
