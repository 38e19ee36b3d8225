// Pending: temporary until Stimuli/XRPsysBaseBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/XRPsysBaseBootstrapper.cs.
    /// </summary>
    public class XRPsysBaseBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("XRPsysBaseBootstrapper waits for its task's issue");
    }
}
