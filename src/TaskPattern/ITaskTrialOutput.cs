namespace TaskPattern
{
    /// <summary>
    /// Marker for what one run of a trial produced; evaluated by the task.
    /// </summary>
    public interface ITaskTrialOutput
    {
    }
}
