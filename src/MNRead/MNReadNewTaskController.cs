using System;
using TaskPattern;

namespace MNRead
{
    /// <summary>
    /// The old MNRead reading task; its trials, display and scoring are not in the build.
    /// </summary>
    public class MNReadNewTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("MNReadNewTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("MNReadNewTaskController");
    }
}
