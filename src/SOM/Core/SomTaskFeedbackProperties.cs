using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// What the game scene shows after a trial: correct, incorrect or timed out.
    /// </summary>
    public class SomTaskFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool TimedOut { get; set; }
        public bool IsCorrect { get; set; }
    }
}
