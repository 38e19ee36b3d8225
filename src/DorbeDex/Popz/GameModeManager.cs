namespace DorbeDex.Popz
{
    /// <summary>
    /// The state of the Popz game's modes that its end screens read. The game that sets it is not in
    /// this fragment, so no retry is offered.
    /// </summary>
    public static class GameModeManager
    {
        public static bool RetryAvailable { get; set; }
    }
}
