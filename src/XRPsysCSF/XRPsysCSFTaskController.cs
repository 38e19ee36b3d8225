using System;
using TaskPattern;

namespace XRPsysCSF
{
    /// <summary>
    /// The contrast-sensitivity task; its trials, display and scoring are not in the build.
    /// </summary>
    public class XRPsysCSFTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("XRPsysCSFTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("XRPsysCSFTaskController");
    }
}
