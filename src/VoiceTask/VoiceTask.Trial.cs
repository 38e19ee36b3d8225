using System;

public static partial class VoiceTask
{
    /// <summary>
    /// One voice trial as the trial file holds it: the audio ids played one after the other, the
    /// answers offered, and the index of the right one.
    /// </summary>
    [Serializable]
    public class Trial
    {
        public string[] stimulus;
        public string[] responses;
        public int answer;
    }
}
