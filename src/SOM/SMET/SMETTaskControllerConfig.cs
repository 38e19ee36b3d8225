using TaskPattern;

namespace SOM.SMET
{
    /// <summary>
    /// The scene's SMET view elements and the task config the controller builds its task from.
    /// </summary>
    public class SMETTaskControllerConfig : ITaskControllerConfig
    {
        public SMETTaskControllerViewElements viewElements;
        public SMETTaskConfig taskConfig;
    }
}
