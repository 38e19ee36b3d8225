using System;
using TaskPattern;

namespace XRPsys
{
    /// <summary>
    /// The acuity task; its trials, display and scoring are not in the build.
    /// </summary>
    public class XRPsysAcuityTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("XRPsysAcuityTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("XRPsysAcuityTaskController");
    }
}
