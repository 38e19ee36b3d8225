// Pending: temporary until Stimuli/XRPsysAcuityTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/XRPsysAcuityTaskBootstrapper.cs.
    /// </summary>
    public class XRPsysAcuityTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("XRPsysAcuityTaskBootstrapper waits for its task's issue");
    }
}
