namespace TaskPattern
{
    /// <summary>
    /// Loads the datasets a stage's tasks draw their trials from.
    /// </summary>
    public interface ITaskDataSource
    {
        void Configure(ITaskDataSourceConfig config);
    }
}
