namespace DorbeDex.Popz
{
    /// <summary>
    /// The Popz worlds a game is played in.
    /// </summary>
    public enum WorldClass
    {
        World1,
        World2,
        World3
    }
}
