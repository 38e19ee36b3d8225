// Stand-in for Cysharp.Threading.Tasks.UniTask, UniTask<T>, UniTaskVoid, UniTaskStatus and PlayerLoopTiming
// (UniTask library): awaitable tasks whose waits complete on the engine's player loop in simulated time.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Cysharp.Threading.Tasks
{
    /// <summary>The state of a UniTask.</summary>
    public enum UniTaskStatus
    {
        Pending = 0,
        Succeeded = 1,
        Faulted = 2,
        Canceled = 3,
    }

    /// <summary>Where in the player loop a wait is checked. The stand-in checks every timing once per frame,
    /// after Update and coroutines.</summary>
    public enum PlayerLoopTiming
    {
        Initialization = 0,
        LastInitialization = 1,
        EarlyUpdate = 2,
        LastEarlyUpdate = 3,
        FixedUpdate = 4,
        LastFixedUpdate = 5,
        PreUpdate = 6,
        LastPreUpdate = 7,
        Update = 8,
        LastUpdate = 9,
        PreLateUpdate = 10,
        LastPreLateUpdate = 11,
        PostLateUpdate = 12,
        LastPostLateUpdate = 13,
        TimeUpdate = 14,
        LastTimeUpdate = 15,
    }

    /// <summary>The completion state shared by a task and its awaiters; continuations run when it completes.</summary>
    internal class UniTaskPromise
    {
        private Action continuations;
        private ExceptionDispatchInfo error;

        public UniTaskStatus Status { get; private set; }

        public Exception Exception => error?.SourceException;

        public bool TrySetResult() => Complete(UniTaskStatus.Succeeded, null);

        /// <summary>An OperationCanceledException cancels rather than faults.</summary>
        public bool TrySetException(Exception exception) =>
            Complete(exception is OperationCanceledException ? UniTaskStatus.Canceled : UniTaskStatus.Faulted, exception);

        public bool TrySetCanceled(CancellationToken token) => Complete(UniTaskStatus.Canceled, new OperationCanceledException(token));

        protected bool Complete(UniTaskStatus status, Exception exception)
        {
            if (Status != UniTaskStatus.Pending)
            {
                return false;
            }
            error = exception == null ? null : ExceptionDispatchInfo.Capture(exception);
            Status = status;
            Action toRun = continuations;
            continuations = null;
            if (toRun != null)
            {
                foreach (Action continuation in toRun.GetInvocationList())
                {
                    try
                    {
                        continuation();
                    }
                    catch (Exception e)
                    {
                        UnityEngine.Debug.LogException(e);
                    }
                }
            }
            return true;
        }

        /// <summary>Runs the continuation at completion, or at once when already complete.</summary>
        public void OnCompleted(Action continuation)
        {
            if (Status == UniTaskStatus.Pending)
            {
                continuations += continuation;
            }
            else
            {
                continuation();
            }
        }

        /// <summary>Rethrows a fault or cancellation; throws when still pending.</summary>
        public void ThrowIfNotSucceeded()
        {
            if (Status == UniTaskStatus.Pending)
            {
                throw new InvalidOperationException("The UniTask has not completed yet.");
            }
            error?.Throw();
        }

        /// <summary>Logs a fault (not a cancellation) once the task completes.</summary>
        public void Forget()
        {
            OnCompleted(() =>
            {
                if (Status == UniTaskStatus.Faulted)
                {
                    UnityEngine.Debug.LogException(Exception);
                }
            });
        }
    }

    internal sealed class UniTaskPromise<T> : UniTaskPromise
    {
        private T result;

        public bool TrySetResult(T value)
        {
            if (Status != UniTaskStatus.Pending)
            {
                return false;
            }
            result = value;
            return Complete(UniTaskStatus.Succeeded, null);
        }

        public T GetResult()
        {
            ThrowIfNotSucceeded();
            return result;
        }
    }

    /// <summary>An awaitable operation without a result. The default value is a completed task.</summary>
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly partial struct UniTask
    {
        private readonly UniTaskPromise promise;

        internal UniTask(UniTaskPromise promise)
        {
            this.promise = promise;
        }

        public UniTaskStatus Status => promise?.Status ?? UniTaskStatus.Succeeded;

        public Awaiter GetAwaiter() => new Awaiter(promise);

        /// <summary>Runs without being awaited; a fault is logged with Debug.LogException.</summary>
        public void Forget() => promise?.Forget();

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly UniTaskPromise promise;

            internal Awaiter(UniTaskPromise promise)
            {
                this.promise = promise;
            }

            public bool IsCompleted => promise == null || promise.Status != UniTaskStatus.Pending;

            public void GetResult() => promise?.ThrowIfNotSucceeded();

            public void OnCompleted(Action continuation) => UnsafeOnCompleted(continuation);

            public void UnsafeOnCompleted(Action continuation)
            {
                if (promise == null)
                {
                    continuation();
                }
                else
                {
                    promise.OnCompleted(continuation);
                }
            }
        }
    }

    /// <summary>An awaitable operation with a result.</summary>
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        private readonly UniTaskPromise<T> promise;
        private readonly T result;

        internal UniTask(UniTaskPromise<T> promise)
        {
            this.promise = promise;
            result = default;
        }

        public UniTask(T result)
        {
            promise = null;
            this.result = result;
        }

        public UniTaskStatus Status => promise?.Status ?? UniTaskStatus.Succeeded;

        public Awaiter GetAwaiter() => new Awaiter(this);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly UniTask<T> task;

            internal Awaiter(UniTask<T> task)
            {
                this.task = task;
            }

            public bool IsCompleted => task.promise == null || task.promise.Status != UniTaskStatus.Pending;

            public T GetResult() => task.promise == null ? task.result : task.promise.GetResult();

            public void OnCompleted(Action continuation) => UnsafeOnCompleted(continuation);

            public void UnsafeOnCompleted(Action continuation)
            {
                if (task.promise == null)
                {
                    continuation();
                }
                else
                {
                    task.promise.OnCompleted(continuation);
                }
            }
        }
    }

    /// <summary>The return type of fire-and-forget async methods; their faults are logged with Debug.LogException.</summary>
    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        /// <summary>Does nothing: the method already runs and logs its own faults.</summary>
        public void Forget() { }
    }
}
