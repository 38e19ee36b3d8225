using System;
using TaskPattern;

namespace XRPsysFixationStability
{
    /// <summary>
    /// The fixation-stability task; its trials, display and scoring are not in the build.
    /// </summary>
    public class XRPsysFixationStabilityTaskController : ITaskController
    {
        public ITaskController Configure(ITaskControllerConfig controllerConfig) => throw new NotSupportedException("XRPsysFixationStabilityTaskController");

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null) => throw new NotSupportedException("XRPsysFixationStabilityTaskController");
    }
}
