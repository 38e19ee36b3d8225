using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// Gives the number-line controller its view elements and task config.
    /// </summary>
    public class EFMatNumberLineTaskControllerConfig : ITaskControllerConfig
    {
        public EFMatNumberLineTaskControllerViewElements viewElements;
        public EFMatNumberLineTaskConfig taskConfig;
    }
}
