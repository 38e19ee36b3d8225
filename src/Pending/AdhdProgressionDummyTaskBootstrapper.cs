// Pending: temporary until ADHD/Progression/PART/AdhdProgressionController.cs (#13) compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in ADHD/Progression/PART/AdhdProgressionController.cs (#13).
    /// </summary>
    public class AdhdProgressionDummyTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("AdhdProgressionDummyTaskBootstrapper waits for its task's issue");
    }
}
