// Pending: temporary until VoiceTaskBootstrapper.cs compiles; delete then.
using System;

/// <summary>
/// Placeholder of the bootstrapper in VoiceTaskBootstrapper.cs.
/// </summary>
public class VoiceTaskBootstrapper : GeneralTaskBootstrapper
{
    protected override TaskPattern.ITaskController CreateController() => throw new NotSupportedException("VoiceTaskBootstrapper waits for its task's issue");
}
