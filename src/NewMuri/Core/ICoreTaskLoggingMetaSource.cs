namespace NewMuri.Core
{
    /// <summary>
    /// A task config that carries the logging meta of its run.
    /// </summary>
    public interface ICoreTaskLoggingMetaSource
    {
        ICoreTaskLoggingMeta LoggingMeta { get; }
    }
}
