// Stand-in for the async method builders of Cysharp.Threading.Tasks (UniTask library): they let
// `async UniTask`, `async UniTask<T>` and `async UniTaskVoid` methods compile and run. A method runs
// synchronously until its first pending await, then resumes wherever the awaited work completes.
using System;
using System.Runtime.CompilerServices;

namespace Cysharp.Threading.Tasks
{
    /// <summary>Holds the boxed state machine of a suspended async method and resumes it.</summary>
    internal sealed class StateMachineRunner
    {
        public IAsyncStateMachine Machine;
        public readonly Action MoveNext;

        public StateMachineRunner()
        {
            MoveNext = () => Machine.MoveNext();
        }

        /// <summary>Boxes the state machine once (after the runner is stored in its builder) and subscribes.</summary>
        public static void Await<TAwaiter, TStateMachine>(ref StateMachineRunner runner, ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            if (runner == null)
            {
                // A new runner is allocated for each async method call that suspends, and it is
                // never reused, whereas UniTask takes its runner from a pool and returns it when
                // the method completes.
                runner = new StateMachineRunner();
                runner.Machine = stateMachine;
            }
            if (awaiter is ICriticalNotifyCompletion critical)
            {
                critical.UnsafeOnCompleted(runner.MoveNext);
            }
            else
            {
                awaiter.OnCompleted(runner.MoveNext);
            }
        }
    }

    /// <summary>Builder for `async UniTask` methods.</summary>
    public struct AsyncUniTaskMethodBuilder
    {
        private UniTaskPromise promise;
        private StateMachineRunner runner;

        public static AsyncUniTaskMethodBuilder Create() => default;

        public UniTask Task => new UniTask(promise ??= new UniTaskPromise());

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult() => (promise ??= new UniTaskPromise()).TrySetResult();

        public void SetException(Exception exception) => (promise ??= new UniTaskPromise()).TrySetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            promise ??= new UniTaskPromise();
            StateMachineRunner.Await(ref runner, ref awaiter, ref stateMachine);
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            AwaitOnCompleted(ref awaiter, ref stateMachine);
        }
    }

    /// <summary>Builder for `async UniTask&lt;T&gt;` methods.</summary>
    public struct AsyncUniTaskMethodBuilder<T>
    {
        private UniTaskPromise<T> promise;
        private StateMachineRunner runner;

        public static AsyncUniTaskMethodBuilder<T> Create() => default;

        public UniTask<T> Task => new UniTask<T>(promise ??= new UniTaskPromise<T>());

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult(T result) => (promise ??= new UniTaskPromise<T>()).TrySetResult(result);

        public void SetException(Exception exception) => (promise ??= new UniTaskPromise<T>()).TrySetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            promise ??= new UniTaskPromise<T>();
            StateMachineRunner.Await(ref runner, ref awaiter, ref stateMachine);
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            AwaitOnCompleted(ref awaiter, ref stateMachine);
        }
    }

    /// <summary>Builder for `async UniTaskVoid` methods: a fault other than cancellation is logged.</summary>
    public struct AsyncUniTaskVoidMethodBuilder
    {
        private StateMachineRunner runner;

        public static AsyncUniTaskVoidMethodBuilder Create() => default;

        public UniTaskVoid Task => default;

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult() { }

        /// <summary>
        /// This stub logs the fault directly, whereas UniTask hands it to
        /// UniTaskScheduler.PublishUnobservedTaskException, which also skips cancellations by
        /// default but raises UniTaskScheduler.UnobservedTaskException when handlers are attached.
        /// </summary>
        public void SetException(Exception exception)
        {
            if (!(exception is OperationCanceledException))
            {
                UnityEngine.Debug.LogException(exception);
            }
        }

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            StateMachineRunner.Await(ref runner, ref awaiter, ref stateMachine);
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            AwaitOnCompleted(ref awaiter, ref stateMachine);
        }
    }
}
