using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// The remedial round: three more fixed trials with feedback, run only after a failed practice.
    /// </summary>
    public class UfovRemedialTask : UfovPracticeTask, IRemedialTask
    {
    }
}
