using System;
using System.Collections;
using UnityEngine;

namespace BGC.MonoUtility.Interpolation;

/// <summary>
/// Runs one animation of a target at a time on a behaviour's coroutines, for duration seconds of
/// game time: a lerp action from t = 0 to 1 and a continuous action with the seconds passed. It
/// waits until StartAnimation is set; a new animation replaces a running one.
/// </summary>
public class LerpChannel<T>
{
    private readonly MonoBehaviour host;
    private readonly T target;
    private Coroutine running;

    public bool StartAnimation { get; set; }

    public LerpChannel(MonoBehaviour host, T target, bool startAnimation)
    {
        this.host = host;
        this.target = target;
        StartAnimation = startAnimation;
    }

    public void Activate(double duration, ILerpAction<T> lerpAction, IContinuousAction<T> continuousAction,
        Action<T> onStart, Action<T> onDone)
    {
        if (running != null)
        {
            host.StopCoroutine(running);
        }
        running = host.StartCoroutine(Run((float)duration, lerpAction, continuousAction, onStart, onDone));
    }

    private IEnumerator Run(float duration, ILerpAction<T> lerpAction, IContinuousAction<T> continuousAction,
        Action<T> onStart, Action<T> onDone)
    {
        yield return new WaitUntil(() => StartAnimation);
        lerpAction?.Initialize(target);
        continuousAction?.Initialize(target);
        onStart?.Invoke(target);
        float start = Time.time;
        float elapsed = 0f;
        while (elapsed < duration)
        {
            yield return null;
            elapsed = Mathf.Min(Time.time - start, duration);
            lerpAction?.CallAction(duration > 0f ? elapsed / duration : 1f);
            continuousAction?.CallAction(elapsed);
        }
        lerpAction?.CallAction(1f);
        running = null;
        onDone?.Invoke(target);
    }
}
