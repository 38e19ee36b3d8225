using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// One simple reaction-time remedial attempt: a practice round of its own, whose failure lets
    /// the next attempt run.
    /// </summary>
    public class GoNoGoSimpleRTRemedialTask : GoNoGoSimpleRTPracticeTask, IRemedialTask
    {
    }
}
