using System.Collections;

namespace BGC.MonoUtility;

/// <summary>
/// A coroutine together with whether it has run to its end. Start it with
/// StartCoroutine(status.RunCoroutine()).
/// </summary>
public class CoroutineStatus
{
    private readonly IEnumerator coroutine;

    /// <summary>
    /// True once the coroutine has run to its end.
    /// </summary>
    public bool IsComplete { get; private set; }

    public CoroutineStatus(IEnumerator coroutine)
    {
        this.coroutine = coroutine;
    }

    /// <summary>
    /// Runs the coroutine nested, then marks it complete.
    /// </summary>
    public IEnumerator RunCoroutine()
    {
        yield return coroutine;
        IsComplete = true;
    }
}
