using System;
using TaskPattern;

namespace XRPsysPerimetry
{
    /// <summary>
    /// The perimetry task; its trials, display and scoring are not in the build.
    /// </summary>
    public class XRPsysPerimetryTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("XRPsysPerimetryTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("XRPsysPerimetryTaskController");
    }
}
