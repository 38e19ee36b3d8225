using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// N-back task controller config; the progression feedback screen is left out for tutorial
    /// stages.
    /// </summary>
    public class CoreNBackTaskControllerConfig : ITaskControllerConfig
    {
        public CoreNBackTaskControllerViewElements viewElements;
        public CoreNBackTaskConfig taskConfig;
        public bool useProgressionFeedbackScreen;
    }
}
