// Pending: temporary until Stimuli/XRPsysFixationStabilityTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/XRPsysFixationStabilityTaskBootstrapper.cs.
    /// </summary>
    public class XRPsysFixationStabilityTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("XRPsysFixationStabilityTaskBootstrapper waits for its task's issue");
    }
}
