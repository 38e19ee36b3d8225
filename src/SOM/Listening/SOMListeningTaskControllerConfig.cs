using TaskPattern;

namespace SOM.Listening
{
    /// <summary>
    /// The scene's Listening view elements and the task config the controller builds its task from.
    /// </summary>
    public class SOMListeningTaskControllerConfig : ITaskControllerConfig
    {
        public SOMListeningTaskControllerViewElements viewElements;
        public SOMListeningTaskConfig taskConfig;
    }
}
