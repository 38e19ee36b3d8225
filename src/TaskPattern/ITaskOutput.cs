namespace TaskPattern
{
    /// <summary>
    /// Marker for what a finished task reports to whoever ran it.
    /// </summary>
    public interface ITaskOutput
    {
    }
}
