namespace TaskPattern
{
    /// <summary>
    /// Marks a practice task that may be cut short.
    /// </summary>
    public interface IAbortablePracticeTask
    {
    }
}
