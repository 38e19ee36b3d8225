namespace ACT.Question
{
    /// <summary>
    /// The Question Single stage, run by the question engine, which is not in the build; it carries
    /// only its label.
    /// </summary>
    public class QuestionSingleStageInfo : QuestionBaseStageInfo
    {
        public override string DisplayStageTypeText => "Question Single";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
