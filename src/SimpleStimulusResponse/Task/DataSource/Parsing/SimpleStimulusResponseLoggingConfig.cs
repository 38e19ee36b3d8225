namespace SimpleStimulusResponse.Task.DataSource.Parsing
{
    /// <summary>
    /// What the task data says to log: whether each trial's reaction time is written.
    /// </summary>
    public class SimpleStimulusResponseLoggingConfig
    {
        public bool logReactionTime = true;
    }
}
