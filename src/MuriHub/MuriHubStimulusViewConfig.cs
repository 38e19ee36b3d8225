namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubStimulusViewConfig</c> provides configuration for the <c>MuriHubStimulusView</c> to be 
    /// configured when starting up a new instance. For this task, the per-trial configs are required
    /// to present the current trial to the user.
    /// </summary>
    public class MuriHubStimulusViewConfig : ITaskViewConfig
    {
        public MuriHubItemConfig itemConfig;
        public MuriHubTimingConfig timingConfig;
    }
}
