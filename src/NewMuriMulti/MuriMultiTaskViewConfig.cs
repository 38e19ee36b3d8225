using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// The task view's config: whether it shows feedback after each trial.
    /// </summary>
    public class MuriMultiTaskViewConfig : ITaskViewConfig
    {
        public bool trialFeedbackEnabled = true;
    }
}
