namespace Stimuli.BKBSentences
{
    /// <summary>
    /// The BKB sentences, from the resources folder "BKBSentences".
    /// </summary>
    public class BKBSentencesLibrary : VoiceTaskLibrary
    {
        public static BKBSentencesLibrary Instance { get; } = new BKBSentencesLibrary();

        private BKBSentencesLibrary() : base("BKBSentences")
        {
        }
    }
}
