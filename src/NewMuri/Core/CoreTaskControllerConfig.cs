/*
 * Carries the task config and scene view elements that CoreTaskModePanel passes to its
 * controller's Configure.
 */
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// The plain ICoreTaskControllerConfig.
    /// </summary>
    public class CoreTaskControllerConfig : ICoreTaskControllerConfig
    {
        public ITaskConfig TaskConfig { get; set; }
        public ITaskViewElements ViewElements { get; set; }
    }
}
