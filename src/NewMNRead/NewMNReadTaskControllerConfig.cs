using TaskPattern;

namespace NewMNRead
{
    /// <summary>
    /// MNRead task controller config.
    /// </summary>
    public class NewMNReadTaskControllerConfig : ITaskControllerConfig
    {
        public NewMNReadTaskControllerViewElements viewElements;
        public NewMNReadTaskConfig taskConfig;
    }
}
