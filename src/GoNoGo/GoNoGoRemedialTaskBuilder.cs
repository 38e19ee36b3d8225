using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// The remedial round after a failed practice, on its own dataset.
    /// </summary>
    public class GoNoGoRemedialTaskBuilder : GoNoGoTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new GoNoGoRemedialTask();
        }

        protected override string UseDatasetKey()
        {
            return "remedial";
        }
    }
}
