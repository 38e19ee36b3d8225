// Stand-in for UnityEngine.SceneManagement.Scene, LoadSceneMode and LoadSceneParameters (Unity engine):
// a handle to a scene held by the SceneManager stand-in.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    /// <summary>How a scene load treats the scenes already loaded.</summary>
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    /// <summary>Physics mode of a loaded scene (state only).</summary>
    public enum LocalPhysicsMode { None = 0, Physics2D = 1, Physics3D = 2 }

    /// <summary>Options of a scene load.</summary>
    public struct LoadSceneParameters
    {
        public LoadSceneMode loadSceneMode { get; set; }
        public LocalPhysicsMode localPhysicsMode { get; set; }
        public LoadSceneParameters(LoadSceneMode mode) { loadSceneMode = mode; localPhysicsMode = LocalPhysicsMode.None; }
        public LoadSceneParameters(LoadSceneMode mode, LocalPhysicsMode physicsMode) { loadSceneMode = mode; localPhysicsMode = physicsMode; }
    }

    /// <summary>A scene; the default value is invalid.</summary>
    public struct Scene
    {
        internal readonly SceneManager.SceneData m_Data;

        internal Scene(SceneManager.SceneData data) { m_Data = data; }

        public int handle => m_Data?.handle ?? 0;
        public string name => m_Data?.name;
        public string path => m_Data?.path;
        public int buildIndex => m_Data?.buildIndex ?? -1;
        public bool isLoaded => m_Data != null && m_Data.isLoaded;
        public bool isDirty => false;
        public bool isSubScene => false;
        public int rootCount => m_Data?.roots.Count ?? 0;

        /// <summary>True for a scene that is loaded or being loaded.</summary>
        public bool IsValid() => m_Data != null && !m_Data.unloaded && !m_Data.isStore;

        public GameObject[] GetRootGameObjects() => m_Data == null ? new GameObject[0] : m_Data.roots.ToArray();

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            if (m_Data != null) rootGameObjects.AddRange(m_Data.roots);
        }

        public static bool operator ==(Scene a, Scene b) => a.m_Data == b.m_Data;
        public static bool operator !=(Scene a, Scene b) => a.m_Data != b.m_Data;
        public override bool Equals(object other) => other is Scene s && s.m_Data == m_Data;
        public override int GetHashCode() => handle;
        public override string ToString() => name ?? "(invalid scene)";
    }
}
