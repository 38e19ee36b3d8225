using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// Number-line timing in seconds: the answer time, the highlight and how long the mark shows.
    /// </summary>
    public class EFMatNumberlineTimingConfig : GeneralTaskTimingConfig
    {
        public float responseTime;
        public float highlightTime;
        public float markDisplayTime;
    }
}
