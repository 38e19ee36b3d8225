// Stand-in for UnityEngine.AsyncOperation and UnityEngine.ResourceRequest (Unity engine): an operation finished
// by the player loop (scene load/unload, resource load); coroutines can yield it, async code can await it.
using System;

namespace UnityEngine
{
    /// <summary>An operation that completes on a later frame of the player loop.</summary>
    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> m_Completed;

        public bool isDone { get; private set; }
        public float progress { get; internal set; }
        public int priority { get; set; }

        /// <summary>For scene loads: while false the load stops at progress 0.9.</summary>
        public bool allowSceneActivation { get; set; } = true;

        /// <summary>Raised when done; a handler added after completion is called at once.</summary>
        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone) value?.Invoke(this);
                else m_Completed += value;
            }
            remove => m_Completed -= value;
        }

        internal void Complete()
        {
            if (isDone) return;
            progress = 1f;
            isDone = true;
            Action<AsyncOperation> handlers = m_Completed;
            m_Completed = null;
            if (handlers == null) return;
            foreach (Action<AsyncOperation> h in handlers.GetInvocationList())
            {
                try { h(this); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    /// <summary>Result of Resources.LoadAsync.</summary>
    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset => m_Asset;
    }

    /// <summary>Awaiting an AsyncOperation (Unity 2023's awaitable extension): resumes once it is done.</summary>
    public static class AsyncOperationAwaitableExtensions
    {
        public static System.Runtime.CompilerServices.TaskAwaiter GetAwaiter(this AsyncOperation operation)
        {
            var done = new System.Threading.Tasks.TaskCompletionSource<bool>();
            operation.completed += _ => done.TrySetResult(true);
            return ((System.Threading.Tasks.Task)done.Task).GetAwaiter();
        }
    }
}
