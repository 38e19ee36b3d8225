using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// What a Recollect span run ends with: its errors, the level reached and the highest one, and
    /// the items recalled in place.
    /// </summary>
    public class RecollectSpanTaskOutput : ITaskOutput
    {
        public int ErrorCount;
        public int CurrentDifficulty;
        public int HighestDifficulty;
        public int ItemsCollected;
    }
}
