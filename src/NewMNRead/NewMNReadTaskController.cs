using System;
using TaskPattern;

namespace NewMNRead
{
    /// <summary>
    /// The MNRead reading task; its trials, display and scoring are not in the build.
    /// </summary>
    public class NewMNReadTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("NewMNReadTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("NewMNReadTaskController");
    }
}
