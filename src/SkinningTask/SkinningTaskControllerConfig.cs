using TaskPattern;

namespace SkinningTask
{
    /// <summary>
    /// Skinning task controller config.
    /// </summary>
    public class SkinningTaskControllerConfig : ITaskControllerConfig
    {
        public SkinningTaskControllerViewElements viewElements;
        public SkinningTaskConfig taskConfig;
    }
}
