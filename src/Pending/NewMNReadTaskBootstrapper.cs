// Pending: temporary until Stimuli/NewMNReadTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/NewMNReadTaskBootstrapper.cs.
    /// </summary>
    public class NewMNReadTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("NewMNReadTaskBootstrapper waits for its task's issue");
    }
}
