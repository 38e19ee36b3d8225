// Pending: temporary until Stimuli/SkinningTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/SkinningTaskBootstrapper.cs.
    /// </summary>
    public class SkinningTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("SkinningTaskBootstrapper waits for its task's issue");
    }
}
