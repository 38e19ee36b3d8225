using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// What an n-back run ends with: its errors, and the level reached and the highest one.
    /// </summary>
    public class CoreNBackTaskOutput : ITaskOutput
    {
        public int ErrorCount;
        public int CurrentDifficulty;
        public int HighestDifficulty;
    }
}
