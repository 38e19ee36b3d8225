// Pending: temporary until Stimuli/RecollectNBackGamifiedTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/RecollectNBackGamifiedTaskBootstrapper.cs.
    /// </summary>
    public class RecollectNBackGamifiedTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("RecollectNBackGamifiedTaskBootstrapper waits for its task's issue");
    }
}
