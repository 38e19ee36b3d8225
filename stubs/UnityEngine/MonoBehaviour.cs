// Stand-in for UnityEngine.MonoBehaviour (Unity engine): base of the project's scripts, with coroutines and
// Invoke/InvokeRepeating run by the player loop in simulated time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base class for scripts. Lifecycle messages are found by name and called by the player loop.</summary>
    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine now up to its first yield, then on the player loop. Null if the object is inactive.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (m_Destroyed || m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = null;
            bool found = false;
            foreach (System.Reflection.MethodInfo m in GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                if (m.Name != methodName || m.GetParameters().Length > 1) continue;
                r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
                found = true;
                break;
            }
            if (!found || !(r is IEnumerator e))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            Coroutine co = StartCoroutine(e);
            if (co != null) co.m_MethodName = methodName;
            return co;
        }

        public void StopCoroutine(Coroutine routine) => Coroutines.Stop(this, c => c == routine);
        public void StopCoroutine(IEnumerator routine) => Coroutines.Stop(this, c => c.m_Root == routine);
        public void StopCoroutine(string methodName) => Coroutines.Stop(this, c => c.m_MethodName == methodName);
        public void StopAllCoroutines() => Coroutines.Stop(this, c => true);

        public void Invoke(string methodName, float time) => Invoker.Add(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Invoker.Add(this, methodName, time, repeatRate);
        public void CancelInvoke() => Invoker.CancelAll(this);
        public void CancelInvoke(string methodName) => Invoker.Cancel(this, methodName);
        public bool IsInvoking() => Invoker.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => Invoker.IsInvoking(this, methodName);
    }

    /// <summary>Pending Invoke/InvokeRepeating calls, run after Update in scaled simulated time.</summary>
    internal static class Invoker
    {
        sealed class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
        }

        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Reset() => s_Entries.Clear();

        internal static void Add(MonoBehaviour owner, string method, float time, float repeat)
        {
            if (Lifecycle.Find(owner.GetType(), method) == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            s_Entries.Add(new Entry { owner = owner, method = method, due = Time.timeAsDouble + time, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method) => s_Entries.RemoveAll(e => e.owner == (object)owner && e.method == method);
        internal static void CancelAll(MonoBehaviour owner) => s_Entries.RemoveAll(e => e.owner == (object)owner);
        internal static bool IsInvoking(MonoBehaviour owner, string method) => s_Entries.Exists(e => e.owner == (object)owner && (method == null || e.method == method));

        internal static void Run()
        {
            double now = Time.timeAsDouble;
            foreach (Entry e in s_Entries.ToArray())
            {
                if (e.due > now + 1e-9 || !s_Entries.Contains(e)) continue;
                if (e.repeat > 0f) e.due += e.repeat;
                else s_Entries.Remove(e);
                if (e.owner.m_Destroyed) { s_Entries.Remove(e); continue; }
                Lifecycle.Call(e.owner, e.method);
            }
        }
    }
}
