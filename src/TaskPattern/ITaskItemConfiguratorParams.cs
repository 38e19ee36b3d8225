namespace TaskPattern
{
    /// <summary>
    /// Marker for the per-trial parameters an item configurator is updated with.
    /// </summary>
    public interface ITaskItemConfiguratorParams
    {
    }
}
