using System;
using System.Collections;
using TaskPattern;
using UnityEngine;

namespace BGC.Utility
{
    /// <summary>
    /// Coroutines for code that is not a MonoBehaviour.
    /// </summary>
    public static class CoroutineUtility
    {
        /// <summary>
        /// A host to start coroutines on that lives across scene loads: the task loop's hidden
        /// DontDestroyOnLoad object, created on first use.
        /// </summary>
        public static MonoBehaviour Mono => TaskPatternCoroutineHost.Instance;

        /// <summary>
        /// Calls <paramref name="function"/> after <paramref name="seconds"/> of game time, on the
        /// next frame when it is 0.
        /// </summary>
        public static Coroutine RunFunctionAfterTime(float seconds, Action function)
        {
            return Mono.StartCoroutine(WaitThenRun(seconds, function));
        }

        private static IEnumerator WaitThenRun(float seconds, Action function)
        {
            yield return seconds > 0 ? new WaitForSeconds(seconds) : null;
            function?.Invoke();
        }

        /// <summary>
        /// Calls <paramref name="onTick"/> every frame with the game time elapsed, for
        /// <paramref name="duration"/> seconds (at least one frame, the last tick at most the
        /// duration), then <paramref name="onDone"/>.
        /// </summary>
        public static IEnumerator TimedCoroutineForwardTime(float duration, Action<float> onTick, Action onDone)
        {
            float elapsed = 0f;
            do
            {
                yield return null;
                elapsed = Mathf.Min(elapsed + Time.deltaTime, duration);
                onTick?.Invoke(elapsed);
            } while (elapsed < duration);
            onDone?.Invoke();
        }
    }
}
