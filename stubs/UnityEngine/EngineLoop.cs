// Stand-in for the Unity engine's player loop (the stand-in's own API, used by the host and the tests):
// steps frames in simulated time, runs the lifecycle, coroutines, async continuations and end-of-frame destroys.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The player loop. Nothing runs unless Step/RunFor/RunUntil is called.</summary>
    public static class EngineLoop
    {
        static readonly List<(Object obj, double due)> s_Destroys = new List<(Object, double)>();
        static List<Action> s_NextFrame = new List<Action>();
        static LoopSynchronizationContext s_Context = new LoopSynchronizationContext();
        static bool s_InStep;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Called once per frame after Update and coroutines, before LateUpdate (tweens, timers).</summary>
        public static event Action OnUpdate;

        /// <summary>Called by Reset so other stand-ins can clear their own static state.</summary>
        public static event Action OnReset;

        /// <summary>True while a frame is being run.</summary>
        public static bool InFrame => s_InStep;

        static EngineLoop() => SynchronizationContext.SetSynchronizationContext(s_Context);

        /// <summary>The loop's SynchronizationContext (installed on the thread calling Reset/Step).</summary>
        public static SynchronizationContext Context => s_Context;

        /// <summary>Runs one frame of <paramref name="deltaTime"/> unscaled seconds.</summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            if (s_InStep) throw new InvalidOperationException("EngineLoop.Step called from inside a frame.");
            s_InStep = true;
            try
            {
                if (SynchronizationContext.Current != s_Context) SynchronizationContext.SetSynchronizationContext(s_Context);
                Time.s_Frame++;
                Time.s_UnscaledDelta = deltaTime;
                Time.s_Unscaled += deltaTime;
                Time.s_Delta = deltaTime * Time.timeScale;
                Time.s_Time += Time.s_Delta;

                SceneManager.ProcessPending();
                List<Action> next = s_NextFrame;
                s_NextFrame = new List<Action>();
                foreach (Action a in next) a();
                RunFixed();
                foreach (Behaviour b in Lifecycle.s_Behaviours.ToArray())
                {
                    if (b.m_EnableFired && !b.m_Started && !b.m_Destroyed)
                    {
                        b.m_Started = true;
                        if (Lifecycle.Call(b, "Start") is System.Collections.IEnumerator e && b is MonoBehaviour mb && mb.isActiveAndEnabled) mb.StartCoroutine(e);
                    }
                }
                RunMessage("Update");
                Invoker.Run();
                Coroutines.RunUpdate();
                s_Context.Drain();
                RaiseAll(OnUpdate);
                RunMessage("LateUpdate");
                Coroutines.RunEndOfFrame();
                RunDestroys();
                Input.EndFrame();
            }
            finally
            {
                s_InStep = false;
            }
        }

        /// <summary>Steps frames until <paramref name="seconds"/> of unscaled time have passed.</summary>
        public static void RunFor(float seconds, float dt = 1f / 60f)
        {
            int frames = (int)Math.Ceiling(seconds / dt - 1e-6);
            for (int i = 0; i < frames; i++) Step(dt);
        }

        /// <summary>Steps frames until the condition holds (checked before each frame) or maxSeconds pass.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds, float dt = 1f / 60f)
        {
            double end = Time.s_Unscaled + maxSeconds;
            while (!condition())
            {
                if (Time.s_Unscaled + 1e-9 >= end) return false;
                Step(dt);
            }
            return true;
        }

        /// <summary>Forgets every scene, object, timer, coroutine, PlayerPrefs, Input state, log and event handler
        /// of the project. Keeps the host's configuration (SceneBuilder, Resources.RootFolder, data paths, OnUpdate).</summary>
        public static void Reset()
        {
            RaiseAll(OnReset);
            s_Destroys.Clear();
            s_NextFrame.Clear();
            Resources.ClearCache();
            Lifecycle.Reset();
            Coroutines.Reset();
            Invoker.Reset();
            ScriptableObject.s_Live.Clear();
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Debug.Reset();
            Application.Reset();
            QuitRequested = false;
            s_InStep = false;
            s_Context = new LoopSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(s_Context);
        }

        /// <summary>Creates a GameObject outside every scene, like a prefab asset: never active, not found by
        /// searches; Instantiate clones it into the active scene.</summary>
        public static GameObject CreatePrefab(string name)
        {
            SceneManager.SceneData saved = SceneManager.s_ForcedTarget;
            SceneManager.s_ForcedTarget = SceneManager.PrefabStore();
            try { return new GameObject(name); }
            finally { SceneManager.s_ForcedTarget = saved; }
        }

        internal static void OnNextFrame(Action action) => s_NextFrame.Add(action);

        internal static void ScheduleDestroy(Object obj, float delay) => s_Destroys.Add((obj, Time.s_Time + Math.Max(0f, delay)));

        static void RunDestroys()
        {
            foreach ((Object obj, double due) d in s_Destroys.ToArray())
            {
                if (d.due > Time.s_Time + 1e-9) continue;
                s_Destroys.Remove(d);
                Lifecycle.DestroyNow(d.obj);
            }
        }

        static void RunFixed()
        {
            while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-9 && Time.fixedDeltaTime > 0f)
            {
                Time.s_FixedTime += Time.fixedDeltaTime;
                Time.s_InFixed = true;
                try
                {
                    RunMessage("FixedUpdate");
                    Coroutines.RunFixed();
                }
                finally
                {
                    Time.s_InFixed = false;
                }
            }
        }

        static void RunMessage(string message)
        {
            foreach (Behaviour b in Lifecycle.s_Behaviours.ToArray())
            {
                if (b.m_EnableFired && b.m_Started && !b.m_Destroyed && Lifecycle.Find(b.GetType(), message) != null) Lifecycle.Call(b, message);
            }
        }

        static void RaiseAll(Action handlers)
        {
            if (handlers == null) return;
            foreach (Action h in handlers.GetInvocationList())
            {
                try { h(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        /// <summary>Queues posted continuations (await) to run on the player loop; Send runs inline.</summary>
        sealed class LoopSynchronizationContext : SynchronizationContext
        {
            readonly Queue<(SendOrPostCallback cb, object state)> m_Queue = new Queue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (m_Queue) m_Queue.Enqueue((d, state));
            }

            public override void Send(SendOrPostCallback d, object state) => d(state);

            public override SynchronizationContext CreateCopy() => this;

            /// <summary>Runs the work queued before this call; work queued meanwhile waits for the next frame.</summary>
            internal void Drain()
            {
                int n;
                lock (m_Queue) n = m_Queue.Count;
                for (int i = 0; i < n; i++)
                {
                    (SendOrPostCallback cb, object state) item;
                    lock (m_Queue) item = m_Queue.Dequeue();
                    try { item.cb(item.state); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }
    }
}
