// Pending: temporary until Stimuli/GoNoGoGamifiedBootstrapper.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/GoNoGoGamifiedBootstrapper.cs.
    /// </summary>
    public class GoNoGoGamifiedBootstrapper : GoNoGoTaskBootstrapper
    {
    }
}
