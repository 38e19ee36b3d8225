using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Gives the EFMat hub controller its view elements and task config.
    /// </summary>
    public class EFMatHubControllerConfig : ITaskControllerConfig
    {
        public EFMatHubControllerViewElements viewElements;
        public EFMatHubTaskConfig taskConfig;
    }
}
