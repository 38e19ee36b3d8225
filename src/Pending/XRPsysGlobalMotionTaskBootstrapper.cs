// Pending: temporary until Stimuli/XRPsysGlobalMotionTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/XRPsysGlobalMotionTaskBootstrapper.cs.
    /// </summary>
    public class XRPsysGlobalMotionTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("XRPsysGlobalMotionTaskBootstrapper waits for its task's issue");
    }
}
