// Pending: temporary until GamifiedDirectionTaskBootstrapper.cs compiles; delete then.
/// <summary>
/// Placeholder of the bootstrapper in GamifiedDirectionTaskBootstrapper.cs.
/// </summary>
public class GamifiedDirectionTaskBootstrapper : DirectionTaskBootstrapper
{
}
