namespace Stimuli.BUCWords
{
    /// <summary>
    /// The BUC words, from the resources folder "BUCWords".
    /// </summary>
    public class BUCWordsLibrary : VoiceTaskLibrary
    {
        public static BUCWordsLibrary Instance { get; } = new BUCWordsLibrary();

        private BUCWordsLibrary() : base("BUCWords")
        {
        }
    }
}
