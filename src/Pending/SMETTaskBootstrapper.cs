// Pending: temporary until Stimuli/SMETTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/SMETTaskBootstrapper.cs.
    /// </summary>
    public class SMETTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("SMETTaskBootstrapper waits for its task's issue");
    }
}
