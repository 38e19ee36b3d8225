namespace ACT.WordList
{
    /// <summary>
    /// The Word List Word Pair stage, run by the word list engine, which is not in the build; it
    /// carries only its label.
    /// </summary>
    public class WordListWordPairStageInfo : WordListBaseStageInfo
    {
        public override string DisplayStageTypeText => "Word List Word Pair";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
