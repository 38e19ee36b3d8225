using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// The practice round, on the assessment dataset, counting errors toward the remedial round.
    /// </summary>
    public class GoNoGoPracticeTaskBuilder : GoNoGoTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new GoNoGoPracticeTask();
        }
    }
}
