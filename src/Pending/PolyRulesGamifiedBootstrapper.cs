// Pending: temporary until Stimuli/PolyRulesGamifiedBootstrapper.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/PolyRulesGamifiedBootstrapper.cs.
    /// </summary>
    public class PolyRulesGamifiedBootstrapper : PolyRulesTaskBootstrapper
    {
    }
}
