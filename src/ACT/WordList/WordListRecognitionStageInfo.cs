namespace ACT.WordList
{
    /// <summary>
    /// The Word List Recognition stage, run by the word list engine, which is not in the build; it
    /// carries only its label.
    /// </summary>
    public class WordListRecognitionStageInfo : WordListBaseStageInfo
    {
        public override string DisplayStageTypeText => "Word List Recognition";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
