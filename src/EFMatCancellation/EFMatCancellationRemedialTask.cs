using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// A cancellation remedial round, run only after a failed practice; it never fails.
    /// </summary>
    public class EFMatCancellationRemedialTask : EFMatCancellationTask, IRemedialTask
    {
    }
}
