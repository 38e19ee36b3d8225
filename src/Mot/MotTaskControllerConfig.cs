using TaskPattern;

namespace Mot
{
    /// <summary>
    /// Gives the MOT controller its view elements and task config.
    /// </summary>
    public class MotTaskControllerConfig : ITaskControllerConfig
    {
        public MotTaskControllerViewElements viewElements;
        public MotTaskConfig taskConfig;
    }
}
