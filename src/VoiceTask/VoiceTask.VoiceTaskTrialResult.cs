using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// One evaluated voice trial: its set, stimulus and offered answers, the right and the chosen
    /// answer (-1: none in time), and the reaction time in ms (-1 when timed out).
    /// </summary>
    public class VoiceTaskTrialResult : GeneralTaskTrialResult
    {
        public string setId;
        public string[] stimulus;
        public string[] responses;
        public int correctResponse;
        public int response;
        public double reactionTime;
        public double algorithmLevel;
    }
}
