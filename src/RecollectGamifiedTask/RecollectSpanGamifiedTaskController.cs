using RecollectSpan;

namespace RecollectGamifiedTask
{
    /// <summary>
    /// The span task played in the Recollect game scene; not in the build, as the span task is
    /// not.
    /// </summary>
    public class RecollectSpanGamifiedTaskController : RecollectSpanTaskController
    {
    }
}
