using TaskPattern;

namespace ForagingTask
{
    /// <summary>
    /// Foraging task controller config.
    /// </summary>
    public class ForagingTaskControllerConfig : ITaskControllerConfig
    {
        public ForagingTaskControllerViewElements viewElements;
        public ForagingTaskConfig taskConfig;
    }
}
