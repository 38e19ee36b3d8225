namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubTaskViewConfig</c> provides configuration for the <c>MuriHubTaskView</c> to be
    /// configured when starting up a new instance.
    /// </summary>
    public class MuriHubTaskViewConfig : ITaskViewConfig
    {
        /// <summary>
        /// Not read by MuriHubTaskView.
        /// </summary>
        public bool includeProgess;
    }
}
