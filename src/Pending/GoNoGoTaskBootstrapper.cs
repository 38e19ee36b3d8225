// Pending: temporary until Stimuli/GoNoGoTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/GoNoGoTaskBootstrapper.cs.
    /// </summary>
    public class GoNoGoTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("GoNoGoTaskBootstrapper waits for its task's issue");
    }
}
