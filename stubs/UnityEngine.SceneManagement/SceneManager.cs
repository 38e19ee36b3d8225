// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine): scenes are built by code the host
// supplies through SceneBuilder; loads and unloads are carried out at the start of the next player-loop frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    /// <summary>Loaded scenes, the active scene, and scene loading.</summary>
    public static class SceneManager
    {
        /// <summary>State of one scene.</summary>
        internal sealed class SceneData
        {
            public int handle;
            public string name, path;
            public int buildIndex = -1;
            public bool isLoaded, unloaded, isStore;
            public readonly List<GameObject> roots = new List<GameObject>();
        }

        sealed class PendingOp
        {
            public SceneData data;
            public bool load;
            public LoadSceneMode mode;
            public Action<Scene> build;
            public AsyncOperation op;
        }

        static int s_NextHandle;
        static readonly List<SceneData> s_Scenes = new List<SceneData>();
        static readonly List<PendingOp> s_Pending = new List<PendingOp>();
        static SceneData s_Active, s_Ddol, s_Store, s_Loading;
        internal static SceneData s_ForcedTarget;

        /// <summary>Stand-in API set by the host: for a scene name, the code that creates the scene's root objects
        /// (it receives the scene being built), or null for an unknown scene.</summary>
        public static Func<string, Action<Scene>> SceneBuilder { get; set; }

        /// <summary>Stand-in API: scene names in build order, giving buildIndex and LoadScene(int).</summary>
        public static List<string> BuildSceneNames { get; } = new List<string>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount => s_Scenes.Count;
        public static int loadedSceneCount => s_Scenes.Count(s => s.isLoaded);
        public static int sceneCountInBuildSettings => BuildSceneNames.Count;

        public static Scene GetActiveScene() => new Scene(EnsureActive());
        public static Scene GetSceneAt(int index) => new Scene(s_Scenes[index]);
        public static Scene GetSceneByName(string name) => new Scene(s_Scenes.FirstOrDefault(s => s.name == name || s.path == name));
        /// <summary>
        /// In this stub a scene's name also matches, since the call goes to GetSceneByName; Unity's
        /// GetSceneByPath matches the asset path only.
        /// </summary>
        public static Scene GetSceneByPath(string path) => GetSceneByName(path);
        public static Scene GetSceneByBuildIndex(int index) => new Scene(s_Scenes.FirstOrDefault(s => s.buildIndex == index && index >= 0));

        /// <summary>Makes a loaded scene active; new GameObjects then go into it.</summary>
        public static bool SetActiveScene(Scene scene)
        {
            if (scene.m_Data == null || !scene.m_Data.isLoaded || !s_Scenes.Contains(scene.m_Data))
            {
                throw new ArgumentException("SceneManager.SetActiveScene failed; scene '" + scene.name + "' is not loaded and therefore cannot be set active");
            }
            SetActive(scene.m_Data);
            return true;
        }

        /// <summary>Moves a root GameObject into another loaded scene.</summary>
        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (go == null || scene.m_Data == null || !scene.IsValid()) throw new ArgumentException("MoveGameObjectToScene: invalid object or scene");
            if (go.transform.parent != null) throw new ArgumentException("Gameobject is not a root in a scene");
            go.MoveToScene(scene.m_Data);
        }

        /// <summary>Creates an empty loaded scene at once.</summary>
        public static Scene CreateScene(string sceneName)
        {
            SceneData d = NewScene(sceneName);
            d.isLoaded = true;
            s_Scenes.Add(d);
            return new Scene(d);
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Request(sceneName, mode, null);
        /// <summary>
        /// The localPhysicsMode of the parameters is ignored here, unlike Unity, which gives the
        /// loaded scene its own physics scene when that mode is set.
        /// </summary>
        public static Scene LoadScene(string sceneName, LoadSceneParameters parameters) => new Scene(Request(sceneName, parameters.loadSceneMode, null));
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => LoadScene(NameAt(sceneBuildIndex), mode);

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        /// <summary>
        /// As above, the parameters' localPhysicsMode is dropped and only the load mode is passed
        /// on, so no local physics scene is made.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneParameters parameters) => LoadSceneAsync(sceneName, parameters.loadSceneMode);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(NameAt(sceneBuildIndex), mode);

        /// <summary>Queues a load finished at the start of the next frame; null (and an error) for an unknown scene.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            return Request(sceneName, mode, op) == null ? null : op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex));

        /// <summary>Queues an unload finished at the start of the next frame; null if the scene is not loaded.</summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            SceneData d = scene.m_Data;
            // This stub has no check for the last loaded scene, so unloading it is queued; Unity
            // refuses to unload the last loaded scene.
            if (d == null || d.unloaded || !s_Scenes.Contains(d) || s_Pending.Any(p => !p.load && p.data == d)) return null;
            var op = new AsyncOperation();
            s_Pending.Add(new PendingOp { data = d, load = false, op = op });
            return op;
        }

        static string NameAt(int index) => index >= 0 && index < BuildSceneNames.Count ? BuildSceneNames[index] : "#" + index;

        static SceneData Request(string sceneName, LoadSceneMode mode, AsyncOperation op)
        {
            Action<Scene> build = SceneBuilder?.Invoke(sceneName);
            if (build == null)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            SceneData d = NewScene(sceneName);
            d.buildIndex = BuildSceneNames.IndexOf(sceneName);
            s_Scenes.Add(d);
            s_Pending.Add(new PendingOp { data = d, load = true, mode = mode, build = build, op = op });
            return d;
        }

        /// <summary>
        /// The path is always built from the name under Assets/Scenes, unlike Unity, where a
        /// scene's path is that of its actual scene asset.
        /// </summary>
        static SceneData NewScene(string name) =>
            new SceneData { handle = ++s_NextHandle, name = name, path = "Assets/Scenes/" + name + ".unity" };

        /// <summary>Runs the queued loads and unloads in order (called at the start of each frame).</summary>
        internal static void ProcessPending()
        {
            while (s_Pending.Count > 0)
            {
                PendingOp p = s_Pending[0];
                if (p.load && p.op != null && !p.op.allowSceneActivation)
                {
                    p.op.progress = 0.9f;
                    return;
                }
                s_Pending.RemoveAt(0);
                if (p.load) Load(p);
                else Unload(p.data);
                p.op?.Complete();
            }
        }

        static void Load(PendingOp p)
        {
            SceneData d = p.data;
            if (p.mode == LoadSceneMode.Single)
            {
                foreach (SceneData other in s_Scenes.ToArray()) if (other != d && other.isLoaded) Unload(other);
                Time.s_LevelLoad = Time.s_Time;
            }
            s_Loading = d;
            try { p.build(new Scene(d)); }
            catch (Exception e) { Debug.LogException(e); }
            finally { s_Loading = null; }
            d.isLoaded = true;
            if (p.mode == LoadSceneMode.Single || s_Active == null || !s_Active.isLoaded) SetActive(d);
            Lifecycle.ActivateTrees(d.roots.ToArray());
            Raise(sceneLoaded, h => h(new Scene(d), p.mode));
        }

        static void Unload(SceneData d)
        {
            foreach (GameObject root in d.roots.ToArray()) Lifecycle.DestroyNow(root);
            d.isLoaded = false;
            d.unloaded = true;
            s_Scenes.Remove(d);
            if (s_Active == d)
            {
                s_Active = null;
                SceneData next = s_Scenes.FirstOrDefault(s => s.isLoaded);
                if (next != null) SetActive(next);
            }
            Raise(sceneUnloaded, h => h(new Scene(d)));
        }

        static void SetActive(SceneData d)
        {
            if (s_Active == d) return;
            SceneData old = s_Active;
            s_Active = d;
            Raise(activeSceneChanged, h => h(new Scene(old), new Scene(d)));
        }

        static void Raise<T>(T handlers, Action<T> call) where T : Delegate
        {
            if (handlers == null) return;
            foreach (Delegate h in handlers.GetInvocationList())
            {
                try { call((T)h); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        static SceneData EnsureActive()
        {
            if (s_Active == null)
            {
                SceneData d = NewScene("Untitled");
                d.isLoaded = true;
                s_Scenes.Add(d);
                s_Active = d;
            }
            return s_Active;
        }

        internal static SceneData TargetSceneForNewObjects() => s_ForcedTarget ?? s_Loading ?? EnsureActive();

        /// <summary>Stand-in API: the persistent scene, which (as in Unity) GetSceneAt/sceneCount leave out.</summary>
        public static Scene GetDontDestroyOnLoadScene() => new Scene(DontDestroyOnLoadScene());

        internal static SceneData DontDestroyOnLoadScene() =>
            s_Ddol ??= new SceneData { handle = ++s_NextHandle, name = "DontDestroyOnLoad", isLoaded = true };

        /// <summary>Holder of prefab-like objects: never loaded, so nothing in it is active or found.</summary>
        internal static SceneData PrefabStore() =>
            s_Store ??= new SceneData { handle = ++s_NextHandle, name = "Prefabs", isStore = true };

        /// <summary>Every GameObject of the loaded scenes (and DontDestroyOnLoad), depth-first, inactive included.</summary>
        internal static IEnumerable<GameObject> AllLoadedGameObjects()
        {
            var scenes = s_Scenes.Where(s => s.isLoaded).ToList();
            if (s_Ddol != null) scenes.Add(s_Ddol);
            foreach (SceneData s in scenes)
            {
                foreach (GameObject root in s.roots.ToArray())
                {
                    foreach (GameObject go in root.SelfAndDescendants(true)) yield return go;
                }
            }
        }

        internal static void Reset()
        {
            s_Scenes.Clear();
            s_Pending.Clear();
            s_Active = s_Ddol = s_Store = s_Loading = s_ForcedTarget = null;
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
        }
    }
}
