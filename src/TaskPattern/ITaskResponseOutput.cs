namespace TaskPattern
{
    /// <summary>
    /// Marker for what a response view reports when its response is done.
    /// </summary>
    public interface ITaskResponseOutput
    {
    }
}
