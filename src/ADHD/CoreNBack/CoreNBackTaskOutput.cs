using TaskPattern;

namespace ADHD.CoreNBack
{
    /// <summary>
    /// What an n-back game stage hands the ADHD progression for its feedback: the items collected
    /// (correct and clicked) and the highest difficulty reached.
    /// </summary>
    public class CoreNBackTaskOutput : ITaskOutput
    {
        public int CorrectAndClickedCount { get; set; }
        public int HighestDifficulty { get; set; }
    }
}
