/*
 * Describes the settings of a Dogs and Monkeys stage for the battery editor. The class-level
 * attributes declare each editable field with a key, a label and a default value. Each property is
 * bound to one of those fields by a matching DisplayInputField key. The counts cover the practice,
 * training and mixed phases, split by side and, in the mixed phases, also by target and non-target
 * rounds.
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// In each IntFieldDisplay the first number is the default value. The four mixed-phase counts
    /// therefore start at 12 each, 48 rounds in all, and the two mixed-practice pass marks each
    /// start at 3.
    /// </summary>
    [PropertyChoiceTitle("Cognitive: Dogs & Monkeys", "DogsAndMonkeys")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Dogs and Monkeys")]
    [BoolDisplay("ShowScore", "Show Ending Score", false)]
    [IntFieldDisplay("NumPracticeRoundsEachSide", "Practice Rounds Each Side", 2, 0)]
    [IntFieldDisplay("NumPracticeMinCorrect", "Min Correct Practice Rounds", 3, 0)]
    [IntFieldDisplay("NumTrainingRoundsEachSide", "Training Rounds Each Side", 6, 0)]
    [IntFieldDisplay("NumMixedPracticeLeftTargetRounds", "Mixed Practice Left Target Rounds", 1, 0)]
    [IntFieldDisplay("NumMixedPracticeRightTargetRounds", "Mixed Practice Right Target Rounds", 1, 0)]
    [IntFieldDisplay("NumMixedPracticeLeftNonTargetRounds", "Mixed Practice Left Non-Target Rounds", 1, 0)]
    [IntFieldDisplay("NumMixedPracticeRightNonTargetRounds", "Mixed Practice Right Non-Target Rounds", 1, 0)]
    [IntFieldDisplay("NumMixedPracticeMinCorrect", "Min Correct Mixed Practice Rounds", 3, 0)]
    [IntFieldDisplay("NumMixedLeftTargetRounds", "Mixed Left Target Rounds", 12, 0)]
    [IntFieldDisplay("NumMixedRightTargetRounds", "Mixed Right Target Rounds", 12, 0)]
    [IntFieldDisplay("NumMixedLeftNonTargetRounds", "Mixed Left Non-Target Rounds", 12, 0)]
    [IntFieldDisplay("NumMixedRightNonTargetRounds", "Mixed Right Non-Target Rounds", 12, 0)]
    public class DogsAndMonkeysStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// The field key is "ShowScore" while the property is named ShowEndingScore. Binding goes
        /// by the key string, so the attribute's key and this argument must match exactly.
        /// </summary>
        [DisplayInputField("ShowScore")]
        public bool ShowEndingScore { get; set; }

        /// <summary>
        /// Uses the same "ShowScore" key as ShowEndingScore, through DisplayInputFieldKey instead
        /// of DisplayInputField.
        /// </summary>
        [DisplayInputFieldKey("ShowScore")]
        public string ShowEndingScoreKey { get; set; }

        [DisplayInputField("NumPracticeRoundsEachSide")]
        public int NumPracticeRoundsEachSide { get; set; }

        [DisplayInputField("NumPracticeMinCorrect")]
        public int NumPracticeMinCorrect { get; set; }

        [DisplayInputField("NumTrainingRoundsEachSide")]
        public int NumTrainingRoundsEachSide { get; set; }

        [DisplayInputField("NumMixedPracticeLeftTargetRounds")]
        public int NumMixedPracticeLeftTargetRounds { get; set; }

        [DisplayInputField("NumMixedPracticeRightTargetRounds")]
        public int NumMixedPracticeRightTargetRounds { get; set; }

        [DisplayInputField("NumMixedPracticeLeftNonTargetRounds")]
        public int NumMixedPracticeLeftNonTargetRounds { get; set; }

        [DisplayInputField("NumMixedPracticeRightNonTargetRounds")]
        public int NumMixedPracticeRightNonTargetRounds { get; set; }

        [DisplayInputField("NumMixedPracticeMinCorrect")]
        public int NumMixedPracticeMinCorrect { get; set; }

        [DisplayInputField("NumMixedLeftTargetRounds")]
        public int NumMixedLeftTargetRounds { get; set; }

        [DisplayInputField("NumMixedRightTargetRounds")]
        public int NumMixedRightTargetRounds { get; set; }

        [DisplayInputField("NumMixedLeftNonTargetRounds")]
        public int NumMixedLeftNonTargetRounds { get; set; }

        [DisplayInputField("NumMixedRightNonTargetRounds")]
        public int NumMixedRightNonTargetRounds { get; set; }

        /// <summary>
        /// The stage type text is fixed, while the text and name shown for a stage both come from
        /// StageLabel, whose default is "Dogs and Monkeys".
        /// </summary>
        public override string DisplayStageTypeText => "Dogs and Monkeys";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
