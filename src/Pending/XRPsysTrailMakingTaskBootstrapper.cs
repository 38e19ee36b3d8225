// Pending: temporary until Stimuli/XRPsysTrailMakingTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/XRPsysTrailMakingTaskBootstrapper.cs.
    /// </summary>
    public class XRPsysTrailMakingTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("XRPsysTrailMakingTaskBootstrapper waits for its task's issue");
    }
}
