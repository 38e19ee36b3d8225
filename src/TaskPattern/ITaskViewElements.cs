namespace TaskPattern
{
    /// <summary>
    /// Marker for the scene elements a view draws into.
    /// </summary>
    public interface ITaskViewElements
    {
    }
}
