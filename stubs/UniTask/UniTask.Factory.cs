// Stand-in for the UniTask factory methods (UniTask library): Delay, WaitForSeconds, Yield and WaitUntil,
// completed by the engine's player loop (UnityEngine.EngineLoop.OnUpdate) against simulated Time, never by
// wall-clock waiting. Pending waits are dropped when EngineLoop.Reset runs.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public readonly partial struct UniTask
    {
        /// <summary>Completes once the given simulated seconds have passed, counted from the next frame.</summary>
        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            DelaySeconds(millisecondsDelay / 1000.0, ignoreTimeScale, cancellationToken);

        /// <summary>Completes once the given simulated time has passed, counted from the next frame.</summary>
        public static UniTask Delay(TimeSpan delayTimeSpan, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            DelaySeconds(delayTimeSpan.TotalSeconds, ignoreTimeScale, cancellationToken);

        /// <summary>Completes once the given simulated seconds have passed, counted from the next frame.</summary>
        public static UniTask WaitForSeconds(float duration, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            DelaySeconds(duration, ignoreTimeScale, cancellationToken);

        /// <summary>Completes on the next frame of the player loop.</summary>
        public static UniTask Yield()
        {
            int startFrame = Time.frameCount;
            return PlayerLoopWait.Run(default, () => Time.frameCount != startFrame);
        }

        /// <summary>Completes on the first frame at which the predicate is true (checked once per frame).</summary>
        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            PlayerLoopWait.Run(cancellationToken, predicate);

        private static UniTask DelaySeconds(double seconds, bool ignoreTimeScale, CancellationToken cancellationToken)
        {
            int startFrame = Time.frameCount;
            double elapsed = 0;
            return PlayerLoopWait.Run(cancellationToken, () =>
            {
                if (Time.frameCount == startFrame)
                {
                    return false;
                }
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                return elapsed + 1e-6 >= seconds;
            });
        }
    }

    /// <summary>Waits checked once per frame from EngineLoop.OnUpdate; cleared by EngineLoop.Reset.</summary>
    internal static class PlayerLoopWait
    {
        private static readonly object gate = new object();
        private static List<Func<bool>> waits = new List<Func<bool>>();
        private static int generation;

        static PlayerLoopWait()
        {
            EngineLoop.OnUpdate += Tick;
            EngineLoop.OnReset += () =>
            {
                lock (gate)
                {
                    waits = new List<Func<bool>>();
                    generation++;
                }
            };
        }

        /// <summary>A task completed on the first frame at which done returns true, cancelled when the token is,
        /// and faulted when done throws.</summary>
        public static UniTask Run(CancellationToken cancellationToken, Func<bool> done)
        {
            var promise = new UniTaskPromise();
            if (cancellationToken.IsCancellationRequested)
            {
                promise.TrySetCanceled(cancellationToken);
                return new UniTask(promise);
            }
            lock (gate)
            {
                waits.Add(() =>
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return promise.TrySetCanceled(cancellationToken) || true;
                    }
                    bool finished;
                    try
                    {
                        finished = done();
                    }
                    catch (Exception e)
                    {
                        promise.TrySetException(e);
                        return true;
                    }
                    if (finished)
                    {
                        promise.TrySetResult();
                    }
                    return finished;
                });
            }
            return new UniTask(promise);
        }

        /// <summary>Checks each wait registered before this frame; waits added meanwhile are checked from the next one.</summary>
        private static void Tick()
        {
            List<Func<bool>> current;
            int tickGeneration;
            lock (gate)
            {
                tickGeneration = generation;
                current = waits;
                waits = new List<Func<bool>>();
            }
            var remaining = new List<Func<bool>>();
            foreach (Func<bool> wait in current)
            {
                if (tickGeneration != generation)
                {
                    return;
                }
                bool finished;
                try
                {
                    finished = wait();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                    finished = true;
                }
                if (!finished)
                {
                    remaining.Add(wait);
                }
            }
            lock (gate)
            {
                if (tickGeneration != generation)
                {
                    return;
                }
                remaining.AddRange(waits);
                waits = remaining;
            }
        }
    }
}
