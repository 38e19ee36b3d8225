namespace GoNoGo
{
    /// <summary>
    /// The difficulty a run is scored at.
    /// </summary>
    public enum GoNoGoDifficultyClass
    {
        Easy,
        Medium,
        Hard
    }
}
