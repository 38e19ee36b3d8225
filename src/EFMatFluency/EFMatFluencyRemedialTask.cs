using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// The fluency remedial round: the practice items again, run only after a failed practice; it
    /// never fails.
    /// </summary>
    public class EFMatFluencyRemedialTask : EFMatFluencyPracticeTask, IRemedialTask
    {
        protected override bool FailedPractice()
        {
            return false;
        }
    }
}
