using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// A rating question answered on a scale from 0 to 10, with a text at each end, or with -1
    /// (the scale's extra choice). The answer is the stage's Response output.
    /// </summary>
    [PropertyChoiceTitle("Survey", "Survey")]
    [PropertyChoiceInfo("Asks a rating question on a scale from 0 to 10")]
    [StringFieldDisplay("HeaderText", "Header Text", "Survey")]
    [MultiLineStringFieldDisplay("QuestionText", "Question Text", "")]
    [StringFieldDisplay("LowerBoundText", "Lower Bound Text", "")]
    [StringFieldDisplay("UpperBoundText", "Upper Bound Text", "")]
    public class SurveyStageInfo : BatteryStageInfo
    {
        public SurveyStageInfo()
        {
            this.InitializeProperties();
        }

        public override string DisplayStageTypeText => "Survey";
        public override string DisplayText => HeaderText;
        public override string DisplayName => HeaderText;

        [DisplayInputField("HeaderText")] public string HeaderText { get; set; }
        [DisplayInputField("QuestionText")] public string QuestionText { get; set; }
        [DisplayInputField("LowerBoundText")] public string LowerBoundText { get; set; }
        [DisplayInputField("UpperBoundText")] public string UpperBoundText { get; set; }

        [OutputField("Response")] public int Response { get; set; }
        [DisplayOutputFieldKey("Response")] public string ResponseKey { get; set; }
    }
}
