using System;

public static partial class VoiceTask
{
    /// <summary>
    /// The trials of one set, by the set's id.
    /// </summary>
    [Serializable]
    public class TrialSet
    {
        public string id;
        public Trial[] trialCollection;
    }
}
