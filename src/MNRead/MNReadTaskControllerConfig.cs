using TaskPattern;

namespace MNRead
{
    /// <summary>
    /// Old MNRead task controller config: the scene's view and the stage's settings.
    /// </summary>
    public class MNReadTaskControllerConfig : ITaskControllerConfig
    {
        public MNReadNewTaskControllerViewElements viewElements;
        public MNReadNewTaskConfig taskConfig;
    }
}
