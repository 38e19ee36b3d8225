namespace TaskPattern
{
    /// <summary>
    /// Marker for a task's timing settings.
    /// </summary>
    public interface ITaskTimingConfig
    {
    }
}
