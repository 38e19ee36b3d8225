// Pending: temporary until DirectionTaskBootstrapper.cs compiles; delete then.
using System;

/// <summary>
/// Placeholder of the bootstrapper in DirectionTaskBootstrapper.cs.
/// </summary>
public class DirectionTaskBootstrapper : GeneralTaskBootstrapper
{
    protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("DirectionTaskBootstrapper waits for its task's issue");
}
