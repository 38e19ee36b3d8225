namespace TaskPattern
{
    /// <summary>
    /// Marker for the configuration given to <see cref="ITaskItemConfigurator.Configure"/>.
    /// </summary>
    public interface ITaskItemConfiguratorConfig
    {
    }
}
