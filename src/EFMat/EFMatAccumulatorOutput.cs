using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Base of the summary a task's accumulator builds; tasks derive their counts from it.
    /// </summary>
    public class EFMatAccumulatorOutput : ITaskAccumulatorOutput
    {
    }
}
