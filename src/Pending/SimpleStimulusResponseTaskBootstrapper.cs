// Pending: temporary until SimpleStimulusResponse/PART/SimpleStimulusResponseTaskBootstrapper.cs compiles; delete then.
using System;

namespace SimpleStimulusResponse.PART
{
    /// <summary>
    /// Placeholder of the bootstrapper in SimpleStimulusResponse/PART/SimpleStimulusResponseTaskBootstrapper.cs.
    /// </summary>
    public class SimpleStimulusResponseTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("SimpleStimulusResponseTaskBootstrapper waits for its task's issue");
    }
}
