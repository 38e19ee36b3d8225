// Pending: temporary until Stimuli/MARTTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/MARTTaskBootstrapper.cs.
    /// </summary>
    public class MARTTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("MARTTaskBootstrapper waits for its task's issue");
    }
}
