using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// What a Recollect span run ends with: its errors, and the level reached and the highest one.
    /// </summary>
    public class RecollectSpanTaskOutput : ITaskOutput
    {
        public int ErrorCount;
        public int CurrentDifficulty;
        public int HighestDifficulty;
    }
}
