using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// Direction task controller config.
    /// </summary>
    public class DirectionTaskControllerConfig : ITaskControllerConfig
    {
        public DirectionTaskControllerViewElements viewElements;
        public DirectionTaskConfig taskConfig;
    }
}
