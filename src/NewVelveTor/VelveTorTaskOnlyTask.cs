namespace NewVelveTor
{
    /// <summary>
    /// The task-only phase on the default dataset, without instruction pages.
    /// </summary>
    public class VelveTorTaskOnlyTask : VelveTorTask
    {
    }
}
