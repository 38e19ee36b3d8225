namespace SimpleStimulusResponse.Task.DataSource.Parsing
{
    /// <summary>
    /// What the task data says to log.
    /// </summary>
    public class SimpleStimulusResponseLoggingConfig
    {
    }
}
