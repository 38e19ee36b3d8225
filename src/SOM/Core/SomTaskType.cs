namespace SOM.Core
{
    /// <summary>
    /// The three SOM music tasks; the game scene plays and answers a trial by its task's mode.
    /// </summary>
    public enum SomTaskType
    {
        MART,
        SMET,
        Listening
    }
}
