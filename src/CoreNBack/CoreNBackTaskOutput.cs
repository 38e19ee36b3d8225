using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// What an n-back run ends with: its errors, the level reached and the highest one, and the
    /// matching items collected.
    /// </summary>
    public class CoreNBackTaskOutput : ITaskOutput
    {
        public int ErrorCount;
        public int CurrentDifficulty;
        public int HighestDifficulty;
        public int CorrectAndClickedCount;
    }
}
