namespace TaskPattern
{
    /// <summary>
    /// Turns dataset items into the configs of each trial; configured once when the task is built.
    /// </summary>
    public interface ITaskItemConfigurator
    {
        ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config);
    }
}
