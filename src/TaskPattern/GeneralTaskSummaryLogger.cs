namespace TaskPattern
{
    /// <summary>
    /// Base summary logger: given the accumulator's output once, when the task ends; subclasses write
    /// the summary.
    /// </summary>
    public class GeneralTaskSummaryLogger : ITaskSummaryLogger
    {
        public virtual void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
        }
    }
}
