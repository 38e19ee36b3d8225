using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// A simple reaction-time practice round: scored as a GoNoGo practice, and reporting the
    /// median reaction time of its taps.
    /// </summary>
    public class GoNoGoSimpleRTPracticeTask : GoNoGoPracticeTask
    {
        public override ITaskOutput TaskOutput()
        {
            var accumulated = TaskAccumulator?.Output() as GoNoGoTaskAccumulatorOutput;
            return new GoNoGoSimpleRTPracticeTaskOutput
            {
                failedPractice = FailedPractice(),
                medianResponseTime = accumulated?.MedianHitResponseTimesMS ?? -1
            };
        }
    }
}
