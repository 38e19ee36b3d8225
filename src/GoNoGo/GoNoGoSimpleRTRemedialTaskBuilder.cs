using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// Remedial attempt number RemedialTaskNumber (from 0), on its own dataset.
    /// </summary>
    public class GoNoGoSimpleRTRemedialTaskBuilder : GoNoGoTaskBuilder
    {
        public int RemedialTaskNumber { get; set; }

        protected override GeneralTask UseTask()
        {
            return new GoNoGoSimpleRTRemedialTask();
        }

        protected override string UseDatasetKey()
        {
            return "remedial" + RemedialTaskNumber;
        }
    }
}
