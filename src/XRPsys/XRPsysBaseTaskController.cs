using System;
using TaskPattern;

namespace XRPsys
{
    /// <summary>
    /// The XRPsys base task; its trials, display and scoring are not in the build.
    /// </summary>
    public class XRPsysBaseTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("XRPsysBaseTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("XRPsysBaseTaskController");
    }
}
