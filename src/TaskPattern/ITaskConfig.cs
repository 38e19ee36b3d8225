namespace TaskPattern
{
    /// <summary>
    /// Marker for a task's configuration object, read by the task through <c>Config</c>.
    /// </summary>
    public interface ITaskConfig
    {
    }
}
