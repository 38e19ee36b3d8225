using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// Gives the cancellation controller its view elements and task config.
    /// </summary>
    public class EFMatCancellationTaskControllerConfig : ITaskControllerConfig
    {
        public EFMatCancellationTaskControllerViewElements viewElements;
        public EFMatCancellationTaskConfig taskConfig;
    }
}
