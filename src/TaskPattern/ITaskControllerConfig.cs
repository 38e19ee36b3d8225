namespace TaskPattern
{
    /// <summary>
    /// Marker for the configuration handed to <see cref="ITaskController.Configure"/>.
    /// </summary>
    public interface ITaskControllerConfig
    {
    }
}
