namespace TaskPattern
{
    /// <summary>
    /// Marker for the configuration of an <see cref="ITaskActivity"/>.
    /// </summary>
    public interface ITaskActivityConfig
    {
    }
}
