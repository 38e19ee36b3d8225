using System;

public static partial class VoiceTask
{
    /// <summary>
    /// A trial file: {"trials": [{"id": ..., "trialCollection": [...]}, ...]}.
    /// </summary>
    [Serializable]
    public class TrialSetWrapper
    {
        public TrialSet[] trials;
    }
}
