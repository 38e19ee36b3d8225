// Pending: temporary until Stimuli/MNReadVRTaskBootstrapper.cs compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the bootstrapper in Stimuli/MNReadVRTaskBootstrapper.cs.
    /// </summary>
    public class MNReadVRTaskBootstrapper : NewMNReadTaskBootstrapper
    {
    }
}
