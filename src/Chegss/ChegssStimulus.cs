using System;

namespace Chegss
{
    /// <summary>
    /// The stimulus of a Chegss trial: the word (its text and the resource name of its recording
    /// under "Chegss/") and how long it is shown (seconds) before the pictures and answers come.
    /// </summary>
    [Serializable]
    public class ChegssStimulus
    {
        public string word = "";
        public string wordAudio = "";
        public float duration = 1f;
    }
}
