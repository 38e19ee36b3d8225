using BGC.Parameters;

namespace PolyRules
{
    /// <summary>
    /// Trials generated at random from the dataset's randomization lists: a rule set is kept for a
    /// run of trials (at least the minimum, below the maximum), and non-target attributes may be
    /// randomized every trial or at each rule change.
    /// </summary>
    [PropertyChoiceTitle("Random Trials", "RandomTrials")]
    [IntFieldDisplay("MinNumRepeatsOfSameRule", "Min # Trials With The Same Rule", 3, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaxNumRepeatsOfSameRule", "Max # Trials With The Same Rule (exclusive)", 6, 1, int.MaxValue, "")]
    [BoolDisplay("RandomizeNonTargetAttributesEveryTrial", "Randomize Non-Target Attributes Every Trial", false)]
    [BoolDisplay("RandomizeNonTargetAttributesOnRuleChange", "Randomize Non-Target Attributes On Rule Change", true)]
    [BoolDisplay("RandomizeIncorrectAnswerRules", "Randomize How Many Rules The Incorrect Answer Breaks", false)]
    public class RandomTrialGenerationProperties : CommonPropertyGroup, ITrialGenerationProperties
    {
        [DisplayInputField("MinNumRepeatsOfSameRule")]
        public int MinNumRepeatsOfSameRule { get; set; }

        [DisplayInputField("MaxNumRepeatsOfSameRule")]
        public int MaxNumRepeatsOfSameRule { get; set; }

        [DisplayInputField("RandomizeNonTargetAttributesEveryTrial")]
        public bool RandomizeNonTargetAttributesEveryTrial { get; set; }

        [DisplayInputField("RandomizeNonTargetAttributesOnRuleChange")]
        public bool RandomizeNonTargetAttributesOnRuleChange { get; set; }

        [DisplayInputField("RandomizeIncorrectAnswerRules")]
        public bool RandomizeIncorrectAnswerRules { get; set; }
    }
}
