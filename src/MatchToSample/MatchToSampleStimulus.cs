using System;

namespace MatchToSample
{
    /// <summary>
    /// One sample of a match-to-sample trial: the picture (resource name under "MatchToSample/")
    /// with its caption, and how long it is shown (seconds).
    /// </summary>
    [Serializable]
    public class MatchToSampleStimulus
    {
        public string sample = "";
        public float duration = 1.5f;
    }
}
