// Pending: temporary until Stimuli/SOMListeningTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/SOMListeningTaskBootstrapper.cs.
    /// </summary>
    public class SOMListeningTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("SOMListeningTaskBootstrapper waits for its task's issue");
    }
}
