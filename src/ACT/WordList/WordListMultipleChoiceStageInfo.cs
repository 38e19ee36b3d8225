namespace ACT.WordList
{
    /// <summary>
    /// The Word List Multiple Choice stage, run by the word list engine, which is not in the build;
    /// it carries only its label.
    /// </summary>
    public class WordListMultipleChoiceStageInfo : WordListBaseStageInfo
    {
        public override string DisplayStageTypeText => "Word List Multiple Choice";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
