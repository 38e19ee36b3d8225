namespace SOM.Listening
{
    /// <summary>
    /// No members; the Listening answer comes from the game scene.
    /// </summary>
    public class SOMListeningTaskResponseViewElements : TaskPattern.GeneralTaskResponseViewElements
    {
    }
}
