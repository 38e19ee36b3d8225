namespace TaskPattern
{
    /// <summary>
    /// Marker for the value an algorithm hands to the task for the next trial.
    /// </summary>
    public interface ITaskAlgorithmValue
    {
    }
}
