namespace TaskPattern
{
    /// <summary>
    /// Marker for the summary an accumulator builds from all trials.
    /// </summary>
    public interface ITaskAccumulatorOutput
    {
    }
}
