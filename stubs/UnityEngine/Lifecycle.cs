// Stand-in for the Unity engine's script lifecycle: calls Awake/OnEnable/Start/Update/LateUpdate/FixedUpdate/
// OnDisable/OnDestroy (any visibility, found by reflection and cached per type) and carries out destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Lifecycle bookkeeping of behaviours, used by the player loop.</summary>
    internal static class Lifecycle
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, int> s_Order = new Dictionary<Type, int>();

        /// <summary>Live behaviours in execution order (DefaultExecutionOrder, then creation).</summary>
        internal static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();

        internal static void Reset() => s_Behaviours.Clear();

        internal static MethodInfo Find(Type type, string name)
        {
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue((type, name), out MethodInfo m)) return m;
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                // A method that is not found is cached as null too, and Reset clears neither this
                // cache nor the execution-order cache.
                return s_Methods[(type, name)] = m;
            }
        }

        /// <summary>Calls a parameterless message if the object defines it; exceptions are logged. Returns its result.</summary>
        internal static object Call(Object target, string name)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e, target);
                return null;
            }
        }

        /// <summary>SendMessage: calls the named method with no argument or one; true if found.</summary>
        internal static bool CallMessage(MonoBehaviour target, string name, object value)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length > 1) continue;
                    try
                    {
                        // A one-parameter method receives value whatever its type. The first name
                        // match on the most derived type is used, and it counts as found even when
                        // the call throws.
                        object r = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, ps.Length == 0 ? null : new[] { value }, null);
                        if (r is IEnumerator e) target.StartCoroutine(e);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e, target);
                    }
                    return true;
                }
            }
            return false;
        }

        static int OrderOf(Type t)
        {
            if (!s_Order.TryGetValue(t, out int o))
            {
                o = t.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
                s_Order[t] = o;
            }
            return o;
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is Behaviour b)
            {
                int order = OrderOf(b.GetType());
                // Walks back past every behaviour with a higher order, so ties keep creation
                // order. For example, with orders [-10, 0, 0, 5], a new 0 is inserted at index 3,
                // before the 5.
                int i = s_Behaviours.Count;
                while (i > 0 && OrderOf(s_Behaviours[i - 1].GetType()) > order) i--;
                s_Behaviours.Insert(i, b);
                if (b.m_GameObject.activeInHierarchy) Activate(new[] { b });
            }
        }

        internal static void HierarchyActivityChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            if (now) Activate(go.SelfAndDescendants(false).SelectMany(g => g.m_Components).OfType<Behaviour>().ToList());
            else Deactivate(go);
        }

        /// <summary>Activates GameObject trees together: Awake of all, then OnEnable of all, as at scene load.</summary>
        internal static void ActivateTrees(IEnumerable<GameObject> roots) =>
            Activate(roots.ToList().SelectMany(r => r.SelfAndDescendants(false)).SelectMany(g => g.m_Components).OfType<Behaviour>().ToList());

        static void Activate(IList<Behaviour> list)
        {
            foreach (Behaviour b in list)
            {
                if (b.m_Awoken || b.m_Destroyed || !b.m_GameObject.activeInHierarchy) continue;
                b.m_Awoken = true;
                Call(b, "Awake");
            }
            foreach (Behaviour b in list) EnableIfReady(b);
        }

        internal static void EnableIfReady(Behaviour b)
        {
            if (b.m_EnableFired || !b.m_Enabled || b.m_Destroyed || !b.m_GameObject.activeInHierarchy) return;
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Call(b, "Awake");
                // Checked again because Awake itself may have disabled, deactivated or destroyed
                // the behaviour, or already enabled it. OnEnable is then skipped.
                if (b.m_EnableFired || !b.m_Enabled || b.m_Destroyed || !b.m_GameObject.activeInHierarchy) return;
            }
            b.m_EnableFired = true;
            Call(b, "OnEnable");
        }

        internal static void DisableIfEnabled(Behaviour b, bool stopCoroutines)
        {
            if (stopCoroutines && b is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
            }
            if (!b.m_EnableFired) return;
            b.m_EnableFired = false;
            Call(b, "OnDisable");
        }

        static void Deactivate(GameObject go)
        {
            foreach (Behaviour b in go.SelfAndDescendants(true).SelectMany(g => g.m_Components).OfType<Behaviour>().ToList())
            {
                DisableIfEnabled(b, true);
            }
        }

        /// <summary>Destroys now: OnDisable, then OnDestroy for awoken behaviours; detaches and marks as destroyed.</summary>
        internal static void DestroyNow(Object obj)
        {
            // Everything happens at once, like Unity's DestroyImmediate. Unity's Object.Destroy
            // instead waits until after the current Update loop.
            if (obj.m_Destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    List<GameObject> all = go.SelfAndDescendants(true).ToList();
                    foreach (Behaviour b in all.SelectMany(g => g.m_Components).OfType<Behaviour>().ToList()) DisableIfEnabled(b, true);
                    foreach (Component c in all.SelectMany(g => g.m_Components).ToList()) DestroyComponent(c);
                    Transform t = go.transform;
                    if (t.m_Parent != null) t.m_Parent.m_Children.RemoveRef(t);
                    else go.m_RootScene.roots.RemoveRef(go);
                    foreach (GameObject g in all) g.m_Destroyed = true;
                    break;
                case Transform tr:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component comp:
                    if (comp is Behaviour cb) DisableIfEnabled(cb, true);
                    DestroyComponent(comp);
                    comp.m_GameObject.m_Components.RemoveRef(comp);
                    break;
                case ScriptableObject so:
                    Call(so, "OnDisable");
                    Call(so, "OnDestroy");
                    so.m_Destroyed = true;
                    ScriptableObject.s_Live.RemoveRef(so);
                    break;
                default:
                    obj.m_Destroyed = true;
                    break;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is Behaviour b)
            {
                if (b.m_Awoken) Call(b, "OnDestroy");
                s_Behaviours.RemoveRef(b);
                if (b is MonoBehaviour mb) Invoker.CancelAll(mb);
            }
            c.m_Destroyed = true;
        }
    }
}
