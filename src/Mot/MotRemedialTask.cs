using TaskPattern;

namespace Mot
{
    /// <summary>
    /// The MOT remedial round, a practice block run only after a failed practice; it never fails.
    /// </summary>
    public class MotRemedialTask : MotTask, IRemedialTask
    {
    }
}
