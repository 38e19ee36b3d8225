/*
 * Animates the GameObject this behaviour sits on through one LerpChannel, built on the first
 * Activate call with StartAnimation set, so each animation starts at once.
 */
using System;
using UnityEngine;

namespace BGC.MonoUtility.Interpolation;

/// <summary>
/// Animates the GameObject it is on, starting at once.
/// </summary>
public class LerpGameObjectChannel : MonoBehaviour
{
    private LerpChannel<GameObject> channel;

    public void Activate(double duration, ILerpAction<GameObject> lerpAction, IContinuousAction<GameObject> continuousAction,
        Action<GameObject> onStart, Action<GameObject> onDone)
    {
        // Reusing one channel across calls lets a later Activate stop the animation still running.
        channel ??= new LerpChannel<GameObject>(this, gameObject, true);
        channel.Activate(duration, lerpAction, continuousAction, onStart, onDone);
    }
}
