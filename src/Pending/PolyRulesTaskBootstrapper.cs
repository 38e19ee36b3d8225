// Pending: temporary until Stimuli/PolyRulesTaskBootstrapper.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/PolyRulesTaskBootstrapper.cs.
    /// </summary>
    public class PolyRulesTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("PolyRulesTaskBootstrapper waits for its task's issue");
    }
}
