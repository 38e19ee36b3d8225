// Pending: temporary until ForagingTaskBootstrapper.cs compiles; delete then.
using System;

/// <summary>
/// Placeholder of the bootstrapper in ForagingTaskBootstrapper.cs.
/// </summary>
public class ForagingTaskBootstrapper : GeneralTaskBootstrapper
{
    protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("ForagingTaskBootstrapper waits for its task's issue");
}
