using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// The remedial span round, run only after a failed practice.
    /// </summary>
    public class RecollectSpanRemedialTask : RecollectSpanTask, IRemedialTask
    {
    }
}
