// Pending: temporary until GamifiedVoiceTaskBootstrapper.cs compiles; delete then.
/// <summary>
/// Placeholder of the bootstrapper in GamifiedVoiceTaskBootstrapper.cs.
/// </summary>
public class GamifiedVoiceTaskBootstrapper : VoiceTaskBootstrapper
{
}
