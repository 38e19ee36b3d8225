namespace TaskPattern
{
    /// <summary>
    /// Marks a task as a remedial round, which task runners run only after a failed practice.
    /// </summary>
    public interface IRemedialTask
    {
    }
}
