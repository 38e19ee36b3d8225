namespace TaskPattern
{
    /// <summary>
    /// Marks a task as a practice round.
    /// </summary>
    public interface IPracticeTask
    {
    }
}
