namespace TaskPattern
{
    /// <summary>
    /// Writes the task summary once, from the accumulator's output, when the task ends.
    /// </summary>
    public interface ITaskSummaryLogger
    {
        void Finalize(ITaskAccumulatorOutput accumulatorOutput);
    }
}
