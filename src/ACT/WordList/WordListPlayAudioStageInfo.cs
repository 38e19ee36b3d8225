namespace ACT.WordList
{
    /// <summary>
    /// The Word List Play Audio stage, run by the word list engine, which is not in the build; it
    /// carries only its label.
    /// </summary>
    public class WordListPlayAudioStageInfo : WordListBaseStageInfo
    {
        public override string DisplayStageTypeText => "Word List Play Audio";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
