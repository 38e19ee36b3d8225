namespace ACT.Question
{
    /// <summary>
    /// The Question Multi stage, run by the question engine, which is not in the build; it carries
    /// only its label.
    /// </summary>
    public class QuestionMultiStageInfo : QuestionBaseStageInfo
    {
        public override string DisplayStageTypeText => "Question Multi";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
