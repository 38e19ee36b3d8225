using System;

namespace TaskPattern
{
    /// <summary>
    /// Runs a stage of tasks: configured once, then begun with a callback for when it is done.
    /// </summary>
    public interface ITaskController
    {
        /// <summary>
        /// Stores the configuration and returns the controller to begin.
        /// </summary>
        ITaskController Configure(ITaskControllerConfig controllerConfig);

        /// <summary>
        /// Starts the controller. <paramref name="beginDone"/> is called once it has started and
        /// <paramref name="controllerDone"/> once it has finished.
        /// </summary>
        void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null);
    }
}
