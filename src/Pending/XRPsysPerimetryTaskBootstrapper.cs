// Pending: temporary until Stimuli/XRPsysPerimetryTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/XRPsysPerimetryTaskBootstrapper.cs.
    /// </summary>
    public class XRPsysPerimetryTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("XRPsysPerimetryTaskBootstrapper waits for its task's issue");
    }
}
