namespace ACT.WordList
{
    /// <summary>
    /// The Word List Show Words stage, run by the word list engine, which is not in the build; it
    /// carries only its label.
    /// </summary>
    public class WordListShowWordsStageInfo : WordListBaseStageInfo
    {
        public override string DisplayStageTypeText => "Word List Show Words";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
