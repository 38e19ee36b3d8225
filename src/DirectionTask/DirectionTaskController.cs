using System;
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// The direction task; its trials, display and scoring are not in the build.
    /// </summary>
    public class DirectionTaskController : ITaskController
    {
        /// <summary>
        /// The tasks the gamified bootstrapper has the controller build instead of its own.
        /// </summary>
        public GeneralTaskTasks tasksBuilder;

        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("DirectionTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("DirectionTaskController");
    }
}
