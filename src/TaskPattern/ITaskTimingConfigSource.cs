namespace TaskPattern
{
    /// <summary>
    /// A task config that carries timing settings.
    /// </summary>
    public interface ITaskTimingConfigSource
    {
        ITaskTimingConfig TimingConfig { get; }
    }
}
