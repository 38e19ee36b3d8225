using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// What a scene hands to its task controller: the task config (settings of the stage) and the
    /// scene's controller view elements (a CoreTaskControllerViewElements subclass).
    /// </summary>
    public interface ICoreTaskControllerConfig : ITaskControllerConfig
    {
        ITaskConfig TaskConfig { get; set; }
        ITaskViewElements ViewElements { get; set; }
    }
}
