// Stand-in for the cloning done by UnityEngine.Object.Instantiate (Unity engine): copies a GameObject tree with
// its components' serialized fields (or a ScriptableObject field-wise) and remaps references inside the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Implementation of Instantiate.</summary>
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly s_StandIn = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> s_FieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so) return ScriptableObject.Create(so.GetType(), s => CopyFields(so, s, null), so.name + "(Clone)");
            if (original is TextAsset ta) return new TextAsset(ta.bytes) { name = ta.name + "(Clone)" };
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) throw new ArgumentException("Cannot instantiate " + original.GetType().Name);

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component src, Component dst)>();
            GameObject clone;
            SceneManager.SceneData saved = SceneManager.s_ForcedTarget;
            SceneManager.s_ForcedTarget = SceneManager.PrefabStore();
            try { clone = CloneTree(srcGo, map, pairs); }
            finally { SceneManager.s_ForcedTarget = saved; }
            foreach ((Component src, Component dst) in pairs)
            {
                if (src is RectTransform srt) CopyTransform(srt, (RectTransform)dst);
                else CopyFields(src, dst, map);
            }
            clone.m_Name = srcGo.m_Name + "(Clone)";
            // Built in the prefab store and kept inactive until placed; SetActive then runs Awake/OnEnable as Unity does.
            clone.m_ActiveSelf = false;
            Transform t = clone.transform;
            if (parent != null) t.SetParent(parent, worldStays);
            else clone.MoveToScene(SceneManager.TargetSceneForNewObjects());
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            clone.SetActive(srcGo.m_ActiveSelf);
            return original is Component c ? map[c] : clone;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.m_Name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            foreach (Component c in src.m_Components)
            {
                if (c.m_Destroyed) continue;
                Component d;
                if (c is Transform) d = go.transform;
                else
                {
                    d = (Component)Activator.CreateInstance(c.GetType(), true);
                    d.m_GameObject = go;
                    go.m_Components.Add(d);
                    if (d is Behaviour b) b.m_Enabled = ((Behaviour)c).m_Enabled;
                    Lifecycle.ComponentAdded(d);
                }
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cc = CloneTree(child.m_GameObject, map, pairs);
                cc.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static void CopyTransform(RectTransform s, RectTransform d)
        {
            d.localPosition = s.localPosition;
            d.localRotation = s.localRotation;
            d.localScale = s.localScale;
            d.anchorMin = s.anchorMin;
            d.anchorMax = s.anchorMax;
            d.pivot = s.pivot;
            d.sizeDelta = s.sizeDelta;
        }

        static FieldInfo[] CopyableFields(Type type)
        {
            lock (s_FieldCache)
            {
                if (s_FieldCache.TryGetValue(type, out FieldInfo[] cached)) return cached;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                     && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    bool standIn = t.Assembly == s_StandIn;
                    foreach (FieldInfo f in t.GetFields(Fields))
                    {
                        if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                        // Stand-in components copy all their data fields (collections and delegates of other kinds
                        // stay as their constructor made them); the project's own types only their serialized fields.
                        if (standIn ? IsSerializableType(f.FieldType) || typeof(UnityEventBase).IsAssignableFrom(f.FieldType) : IsSerializedField(f)) list.Add(f);
                    }
                }
                return s_FieldCache[type] = list.ToArray();
            }
        }

        static bool IsSerializedField(FieldInfo f) =>
            (f.IsPublic || f.IsDefined(typeof(SerializeField)) || f.IsDefined(typeof(SerializeReference)))
            && (f.IsDefined(typeof(SerializeReference)) || IsSerializableType(f.FieldType));

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.Assembly == s_StandIn) return true;
            return IsUserSerializable(t);
        }

        static bool IsUserSerializable(Type t) =>
            !t.IsAbstract && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute), false)
            && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System");

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (FieldInfo f in CopyableFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map != null && map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || depth > 10) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) nl.Add(CopyValue(e, map, depth + 1));
                return nl;
            }
            // A UnityEvent field comes out as a new event with no listeners, unlike Unity, where
            // an instantiated copy keeps the persistent listeners set up on the original.
            if (v is UnityEventBase) return Activator.CreateInstance(t, true);
            // A struct is returned as it is, so Object references held inside a serializable
            // struct still point at the original's objects, whereas Unity remaps such references
            // into the copied hierarchy here too.
            if (t.IsValueType) return v;
            if (IsUserSerializable(t))
            {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor != null) copy = ctor.Invoke(null);
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            return v;
        }
    }
}
