using System;
using TaskPattern;

namespace XRPsysGlobalMotion
{
    /// <summary>
    /// The global-motion task; its trials, display and scoring are not in the build.
    /// </summary>
    public class XRPsysGlobalMotionTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("XRPsysGlobalMotionTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("XRPsysGlobalMotionTaskController");
    }
}
