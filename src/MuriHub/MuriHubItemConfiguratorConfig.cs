namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubItemConfiguratorConfig</c> is a subclass of <c>ITaskItemConfiguratorConfig</c> used to configure
    /// a <c>MuriHubItemConfigurator</c>.
    /// </summary>
    public class MuriHubItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public MuriHubDataset dataset;
        public MuriHubStimulusSet stimulusSet;
    }
}
