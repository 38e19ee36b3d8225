using System;
using TaskPattern;

namespace SkinningTask
{
    /// <summary>
    /// The skinning task; its trials, display and scoring are not in the build.
    /// </summary>
    public class SkinningTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("SkinningTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("SkinningTaskController");
    }
}
