namespace TaskPattern
{
    /// <summary>
    /// Marker for the configuration given to <see cref="ITaskDataSource.Configure"/>.
    /// </summary>
    public interface ITaskDataSourceConfig
    {
    }
}
