using System;
using TaskPattern;

namespace ForagingTask
{
    /// <summary>
    /// The foraging task; its trials and scoring (which line is the right one, what a segment
    /// plays) are not in the build, only the game scene's line, obstacle, player and filter.
    /// </summary>
    public class ForagingTaskController : ITaskController
    {
        /// <summary>
        /// The tasks the bootstrapper has the controller build instead of its own.
        /// </summary>
        public GeneralTaskTasks tasksBuilder;

        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("ForagingTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("ForagingTaskController");
    }
}
