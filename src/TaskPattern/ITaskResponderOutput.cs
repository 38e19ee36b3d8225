namespace TaskPattern
{
    /// <summary>
    /// Marker for what a responder reports when it finishes (response or timeout).
    /// </summary>
    public interface ITaskResponderOutput
    {
    }
}
