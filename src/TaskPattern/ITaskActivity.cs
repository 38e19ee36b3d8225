namespace TaskPattern
{
    /// <summary>
    /// Marker for an activity (such as an intro) that a task builder may supply.
    /// </summary>
    public interface ITaskActivity
    {
    }
}
