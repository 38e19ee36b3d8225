namespace DmccAxCpt
{
    /// <summary>
    /// The task-only phase; it scores trials as the base task does.
    /// </summary>
    public class DmccAxCptTaskOnlyTask : DmccAxCptTask
    {
    }
}
