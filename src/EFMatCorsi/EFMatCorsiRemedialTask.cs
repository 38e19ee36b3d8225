using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// The Corsi remedial round on its fixed lengths, run only after a failed practice; it never
    /// fails.
    /// </summary>
    public class EFMatCorsiRemedialTask : EFMatCorsiPracticeTask, IRemedialTask
    {
        protected override bool FailedPractice()
        {
            return false;
        }
    }
}
