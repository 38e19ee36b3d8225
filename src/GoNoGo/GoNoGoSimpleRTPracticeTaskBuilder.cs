using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// The simple reaction-time practice round, on the assessment dataset.
    /// </summary>
    public class GoNoGoSimpleRTPracticeTaskBuilder : GoNoGoTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new GoNoGoSimpleRTPracticeTask();
        }
    }
}
