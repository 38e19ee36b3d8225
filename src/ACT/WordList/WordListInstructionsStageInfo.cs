namespace ACT.WordList
{
    /// <summary>
    /// The Word List Instructions stage, run by the word list engine, which is not in the build; it
    /// carries only its label.
    /// </summary>
    public class WordListInstructionsStageInfo : WordListBaseStageInfo
    {
        public override string DisplayStageTypeText => "Word List Instructions";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
