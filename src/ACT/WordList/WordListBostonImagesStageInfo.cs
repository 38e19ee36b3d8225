namespace ACT.WordList
{
    /// <summary>
    /// The Word List Boston Images stage, run by the word list engine, which is not in the build;
    /// it carries only its label.
    /// </summary>
    public class WordListBostonImagesStageInfo : WordListBaseStageInfo
    {
        public override string DisplayStageTypeText => "Word List Boston Images";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
