namespace SimpleStimulusResponse.Task.DataSource.Parsing
{
    /// <summary>
    /// The feedback the task data gives for practice or assessment trials.
    /// </summary>
    public class SimpleStimulusResponseFeedbackConfig
    {
    }
}
