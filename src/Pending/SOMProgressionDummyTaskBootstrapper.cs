// Pending: temporary until Stimuli/SOMProgressionDummyTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/SOMProgressionDummyTaskBootstrapper.cs.
    /// </summary>
    public class SOMProgressionDummyTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("SOMProgressionDummyTaskBootstrapper waits for its task's issue");
    }
}
