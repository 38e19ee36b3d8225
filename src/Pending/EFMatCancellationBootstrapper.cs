// Pending: temporary until Stimuli/EFMatCancellationBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/EFMatCancellationBootstrapper.cs.
    /// </summary>
    public class EFMatCancellationBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("EFMatCancellationBootstrapper waits for its task's issue");
    }
}
