using System;
using TaskPattern;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// The trail-making task; its trials, display and scoring are not in the build.
    /// </summary>
    public class XRPsysTrailMakingTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("XRPsysTrailMakingTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("XRPsysTrailMakingTaskController");
    }
}
