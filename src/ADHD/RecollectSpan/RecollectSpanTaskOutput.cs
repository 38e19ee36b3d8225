using TaskPattern;

namespace ADHD.RecollectSpan
{
    /// <summary>
    /// What a span game stage hands the ADHD progression for its feedback: the items collected and
    /// the highest difficulty reached.
    /// </summary>
    public class RecollectSpanTaskOutput : ITaskOutput
    {
        public int ItemsCollected { get; set; }
        public int HighestDifficulty { get; set; }
    }
}
