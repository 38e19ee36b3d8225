// Stand-in for Unity's coroutine scheduler and yield instructions (Unity engine): Coroutine, YieldInstruction,
// WaitForSeconds, WaitForSecondsRealtime, WaitUntil, WaitWhile, WaitForEndOfFrame, WaitForFixedUpdate,
// CustomYieldInstruction. Resumed by the player loop in simulated time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of the engine's yield instructions.</summary>
    public class YieldInstruction { }

    /// <summary>Waits the given scaled simulated seconds.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>Resumes at the end of the frame, after LateUpdate.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>Resumes after the next FixedUpdate.</summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    /// <summary>A yield instruction that waits while keepWaiting is true (checked once per frame).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    /// <summary>Waits the given unscaled simulated seconds.</summary>
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double m_End = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public override bool keepWaiting
        {
            get
            {
                if (m_End < 0) m_End = Time.realtimeSinceStartupAsDouble + waitTime;
                if (Time.realtimeSinceStartupAsDouble + 1e-9 < m_End) return true;
                m_End = -1;
                return false;
            }
        }

        public override void Reset() => m_End = -1;
    }

    /// <summary>Waits until the predicate is true.</summary>
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }

    /// <summary>Waits while the predicate is true.</summary>
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    /// <summary>A running coroutine; yielding it waits for it to finish.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal object m_Wait;
        internal int m_WaitFrame;
        internal double m_WaitUntil;
        internal Coroutine() { }
    }

    /// <summary>The coroutine scheduler used by the player loop.</summary>
    internal static class Coroutines
    {
        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static void Reset() => s_Running.Clear();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var co = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = method };
            co.m_Stack.Push(routine);
            s_Running.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in s_Running.ToArray())
            {
                if (co.m_Owner == (object)owner && which(co)) Finish(co);
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            co.m_Stack.Clear();
            s_Running.Remove(co);
        }

        /// <summary>Runs the coroutine until it yields something that has to be waited for, or ends.</summary>
        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Owner.m_Destroyed) { Finish(co); return; }
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, co.m_Owner);
                    Finish(co);
                    return;
                }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                co.m_WaitFrame = Time.frameCount;
                co.m_Wait = y;
                switch (y)
                {
                    case WaitForSeconds w:
                        co.m_WaitUntil = Time.timeAsDouble + w.m_Seconds;
                        return;
                    case Coroutine other:
                        if (other.m_Done) continue;
                        return;
                    case CustomYieldInstruction c:
                        if (!c.keepWaiting) continue;
                        return;
                    case IEnumerator nested:
                        co.m_Stack.Push(nested);
                        continue;
                    default:
                        return;
                }
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.m_Wait)
            {
                case WaitForEndOfFrame _:
                case WaitForFixedUpdate _:
                    return false;
                case WaitForSeconds _:
                    return Time.frameCount > co.m_WaitFrame && Time.timeAsDouble + 1e-9 >= co.m_WaitUntil;
                case Coroutine other:
                    return other.m_Done;
                case CustomYieldInstruction c:
                    return Time.frameCount > co.m_WaitFrame && !c.keepWaiting;
                case AsyncOperation op:
                    return Time.frameCount > co.m_WaitFrame && op.isDone;
                default:
                    return Time.frameCount > co.m_WaitFrame;
            }
        }

        /// <summary>Resumes the coroutines whose wait is over (after Update).</summary>
        internal static void RunUpdate() => RunWhere(Ready);

        internal static void RunEndOfFrame() => RunWhere(co => co.m_Wait is WaitForEndOfFrame);

        internal static void RunFixed() => RunWhere(co => co.m_Wait is WaitForFixedUpdate);

        static void RunWhere(Predicate<Coroutine> ready)
        {
            foreach (Coroutine co in s_Running.ToArray())
            {
                if (co.m_Done || !ready(co)) continue;
                Advance(co);
            }
        }
    }
}
