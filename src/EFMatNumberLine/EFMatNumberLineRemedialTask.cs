using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// The number-line remedial round on the practice targets, run only after a failed practice;
    /// it never fails.
    /// </summary>
    public class EFMatNumberLineRemedialTask : EFMatNumberLineTask, IRemedialTask
    {
    }
}
