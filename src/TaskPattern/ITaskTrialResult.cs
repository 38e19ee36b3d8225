namespace TaskPattern
{
    /// <summary>
    /// Marker for the task's evaluation of one trial output.
    /// </summary>
    public interface ITaskTrialResult
    {
    }
}
