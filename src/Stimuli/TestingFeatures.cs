/*
 * Holds an assessment's three testing options as editable fields and returns them unchanged
 * through the ITestingFeatures getters. Each property is tied by its DisplayInputField key to the
 * class attribute with the same key, which gives its label and default.
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// An assessment's testing options: whether its screen slides in, whether the controlled
    /// parameters are shown, and the kind of feedback icon.
    /// </summary>
    [PropertyChoiceTitle("Testing Features", "TestingFeatures")]
    [BoolDisplay("HideIncomingTransition", "Hide Incoming Transition", false)]
    [BoolDisplay("DisplayParameters", "Display Parameters", false)]
    [EnumDropdownDisplay("FeedbackType", "Feedback Type", 0, "FeedbackTypeChoices")]
    public class TestingFeatures : CommonPropertyGroup, ITestingFeatures
    {
        /// <summary>
        /// Both flags default to false in the editor.
        /// </summary>
        [DisplayInputField("HideIncomingTransition")]
        public bool HideIncomingTransition { get; set; }

        [DisplayInputField("DisplayParameters")]
        public bool DisplayParameters { get; set; }

        [DisplayInputField("FeedbackType")]
        public ITestingFeatures.FeedbackTypeEnum FeedbackType { get; set; }

        public bool GetHideIncomingTransition() => HideIncomingTransition;

        public bool GetDisplayParameters() => DisplayParameters;

        public ITestingFeatures.FeedbackTypeEnum GetFeedbackType() => FeedbackType;

        /// <summary>
        /// The FeedbackType dropdown attribute names this method by string, so the two names must
        /// match; it offers Checkmark and Thumb, each stored as its enum's int value.
        /// </summary>
        public static System.Collections.Generic.List<ValueNamePair> FeedbackTypeChoices() => new System.Collections.Generic.List<ValueNamePair>
        {
            new ValueNamePair((int)ITestingFeatures.FeedbackTypeEnum.Checkmark, "Checkmark"),
            new ValueNamePair((int)ITestingFeatures.FeedbackTypeEnum.Thumb, "Thumb")
        };
    }
}
