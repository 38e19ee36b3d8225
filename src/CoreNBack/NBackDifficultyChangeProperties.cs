/*
 * Holds the stage's difficulty-change settings as three editable properties; the class attributes
 * name each field, its label and default, and tie the behavior dropdown to BehaviorChoices.
 */
using BGC.Parameters;

namespace CoreNBack
{
    /// <summary>
    /// The stage's difficulty-change rule: the levels watched for (comma-separated), whether any
    /// change counts, and what happens then.
    /// </summary>
    [PropertyChoiceTitle("Difficulty Change", "NBackDifficultyChangeProperties")]
    [StringFieldDisplay("TargetDifficulties", "Target Difficulties", "")]
    [BoolDisplay("TriggerOnAnyChange", "Trigger On Any Change", false)]
    [EnumDropdownDisplay("DifficultyChangedBehavior", "Difficulty Changed Behavior", 0, "BehaviorChoices")]
    public class NBackDifficultyChangeProperties : CommonPropertyGroup
    {
        /// <summary>
        /// Kept as raw text; nothing here splits or checks the comma-separated levels.
        /// </summary>
        [DisplayInputField("TargetDifficulties")]
        public string TargetDifficulties { get; set; }

        [DisplayInputField("TriggerOnAnyChange")]
        public bool TriggerOnAnyChange { get; set; }

        [DisplayInputField("DifficultyChangedBehavior")]
        public CoreNBackDifficultyChangedBehavior DifficultyChangedBehavior { get; set; }

        /// <summary>
        /// The dropdown's options: each enum member is stored as its int value with a display name,
        /// and a new list is built on every call.
        /// </summary>
        public static System.Collections.Generic.List<ValueNamePair> BehaviorChoices() => new System.Collections.Generic.List<ValueNamePair>
        {
            new ValueNamePair((int)CoreNBackDifficultyChangedBehavior.Continue, "Continue"),
            new ValueNamePair((int)CoreNBackDifficultyChangedBehavior.EndTask, "End Task")
        };
    }
}
