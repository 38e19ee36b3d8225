namespace DorbeDex.Popz
{
    /// <summary>
    /// The Popz training games.
    /// </summary>
    public enum GameMode
    {
        NBack,
        Span
    }
}
