/*
 * Configures the screen after a stage that shows one of two texts. ProgressionUIManager shows
 * FailText when the stage's data is marked failed, and SuccessText otherwise.
 */
using BGC.Parameters;

namespace ADHD.Progression.PART
{
    /// <summary>
    /// After a stage: its success or failure message.
    /// </summary>
    [PropertyChoiceTitle("Success / Fail", "AdhdSuccessFailEndLevelScreen")]
    [StringFieldDisplay("SuccessText", "Success Text", "Well done!")]
    [StringFieldDisplay("FailText", "Fail Text", "Let's try that again.")]
    public class AdhdSuccessFailEndLevelScreen : CommonPropertyGroup, IAdhdProgressionEndLevelScreenProperties
    {
        /// <summary>
        /// The key matches the StringFieldDisplay attribute that gives this field its label.
        /// </summary>
        [DisplayInputField("SuccessText")]
        public string SuccessText { get; set; }

        [DisplayInputField("FailText")]
        public string FailText { get; set; }
    }
}
