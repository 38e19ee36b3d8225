// Pending: temporary until Stimuli/XRPsysCSFTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/XRPsysCSFTaskBootstrapper.cs.
    /// </summary>
    public class XRPsysCSFTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("XRPsysCSFTaskBootstrapper waits for its task's issue");
    }
}
