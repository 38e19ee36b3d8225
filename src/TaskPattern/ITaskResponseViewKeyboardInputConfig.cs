namespace TaskPattern
{
    /// <summary>
    /// Marker for keyboard input settings of a response view.
    /// </summary>
    public interface ITaskResponseViewKeyboardInputConfig
    {
    }
}
