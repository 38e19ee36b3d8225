namespace ACT.WordList
{
    /// <summary>
    /// The Word List Recall stage, run by the word list engine, which is not in the build; it
    /// carries only its label.
    /// </summary>
    public class WordListRecallStageInfo : WordListBaseStageInfo
    {
        public override string DisplayStageTypeText => "Word List Recall";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
