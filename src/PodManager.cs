using System.Threading.Tasks;

/// <summary>
/// Connection to the paired pod device. No pod can be paired on this platform, so it never
/// becomes initialized.
/// </summary>
public static class PodManager
{
    public enum InitializeResult { Success, NoPairedPodFound, PairedPodCouldNotConnect }

    /// <summary>
    /// True once a pod is connected; battery pod-initialization stages are skipped then.
    /// </summary>
    public static bool Initialized { get; private set; }

    /// <summary>
    /// Tries to connect the paired pod; with no pod paired it reports NoPairedPodFound.
    /// </summary>
    public static Task<InitializeResult> Initialize() => Task.FromResult(InitializeResult.NoPairedPodFound);
}
