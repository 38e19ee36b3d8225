namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubResponseViewConfig</c> provides configuration for the <c>MuriHubResponseView</c> to be
    /// configured when starting up a new instance.
    /// </summary>
    public class MuriHubResponseViewConfig : ITaskViewConfig
    {
        public MuriHubItemConfig itemConfig;
        public MuriHubTimingConfig timingConfig;
    }

}
