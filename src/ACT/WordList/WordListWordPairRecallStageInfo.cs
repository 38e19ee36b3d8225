namespace ACT.WordList
{
    /// <summary>
    /// The Word List Word Pair Recall stage, run by the word list engine, which is not in the
    /// build; it carries only its label.
    /// </summary>
    public class WordListWordPairRecallStageInfo : WordListBaseStageInfo
    {
        public override string DisplayStageTypeText => "Word List Word Pair Recall";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
