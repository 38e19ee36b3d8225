// Pending: temporary until Stimuli/RecollectSpanGamifiedTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/RecollectSpanGamifiedTaskBootstrapper.cs.
    /// </summary>
    public class RecollectSpanGamifiedTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("RecollectSpanGamifiedTaskBootstrapper waits for its task's issue");
    }
}
