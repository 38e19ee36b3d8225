namespace EFMat
{
    /// <summary>
    /// A task config that carries the logging meta of its run.
    /// </summary>
    public interface IEFMatHasLoggingMeta
    {
        EFMatLoggingMeta LoggingMeta { get; }
    }
}
