using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// Recollect span task controller config; the progression feedback screen is left out for
    /// tutorial stages.
    /// </summary>
    public class RecollectSpanTaskControllerConfig : ITaskControllerConfig
    {
        public RecollectSpanTaskControllerViewElements viewElements;
        public RecollectSpanTaskConfig taskConfig;
        public bool useProgressionFeedbackScreen;
    }
}
