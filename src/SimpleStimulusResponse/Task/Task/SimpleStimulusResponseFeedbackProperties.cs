using TaskPattern;

namespace SimpleStimulusResponse.Task.Task
{
    /// <summary>
    /// The feedback of one trial: its text and how long it shows.
    /// </summary>
    public class SimpleStimulusResponseFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public string text;
        public float time;
    }
}
