using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// One span trial as its views show it: the sequence, the items offered for the answer, the
    /// answer time and backspace limit, and the stage's timing.
    /// </summary>
    public class RecollectSpanViewConfig : ITaskViewConfig
    {
        public string sequence;
        public string[] offered;
        public float responseTimeLimit;
        public int backSpaceLimit;
        public RecollectSpanTimingConfig timing;
    }
}
