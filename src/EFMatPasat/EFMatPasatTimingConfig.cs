using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// PASAT timing in seconds: the preparation, the cue, the answer time and the practice highlight.
    /// </summary>
    public class EFMatPasatTimingConfig : GeneralTaskTimingConfig
    {
        public float StimPrepDuration;
        public float CueDuration;
        public float ResponseTime;
        public float PracticeResponseHighlightTime;
    }
}
