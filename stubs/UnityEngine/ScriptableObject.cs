// Stand-in for UnityEngine.ScriptableObject (Unity engine): a data object; CreateInstance runs Awake and OnEnable.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of data assets.</summary>
    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> s_Live = new List<ScriptableObject>();

        public ScriptableObject() { s_Live.Add(this); }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type) => Create(type, null, "");

        public static ScriptableObject CreateInstance(string className)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type t in a.GetTypes())
                {
                    if (t.Name == className && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
                }
            }
            return null;
        }

        /// <summary>Creates the object, lets <paramref name="fill"/> set its fields, then runs Awake and OnEnable.</summary>
        internal static ScriptableObject Create(Type type, Action<ScriptableObject> fill, string name)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.m_Name = name ?? "";
            fill?.Invoke(so);
            Lifecycle.Call(so, "Awake");
            Lifecycle.Call(so, "OnEnable");
            return so;
        }
    }
}
