// Stand-in for UnityEngine.Application and its enums (Unity engine): paths set by the host, platform facts,
// Quit (recorded in EngineLoop.QuitRequested) and the log callback.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>Platform the application runs on.</summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    /// <summary>Network reachability.</summary>
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>Application facts and the data folders (set by the host with <see cref="SetDataPaths"/>).</summary>
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>
        /// Unity derives persistentDataPath from the platform, company and product name. Here it
        /// starts under the system temp folder and changes only through SetDataPaths.
        /// </summary>
        static string s_Persistent = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
        static string s_Streaming;

        public static string persistentDataPath => s_Persistent;
        public static string streamingAssetsPath => s_Streaming ?? Path.Combine(dataPath, "StreamingAssets");
        public static string dataPath => Path.Combine(Path.GetDirectoryName(s_Persistent.TrimEnd('/', '\\')) ?? s_Persistent, "Data");
        public static string temporaryCachePath => Path.Combine(Path.GetTempPath(), "unity-standin", "cache");

        /// <summary>Stand-in API: sets persistentDataPath (and optionally streamingAssetsPath).</summary>
        public static void SetDataPaths(string persistentDataPath, string streamingAssetsPath = null)
        {
            s_Persistent = persistentDataPath;
            s_Streaming = streamingAssetsPath;
        }

        /// <summary>
        /// These are fixed values, whereas Unity reports the real platform, editor and focus state.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isMobilePlatform => false;
        public static bool isFocused => true;
        public static string version { get; set; } = "1.0";
        public static string productName { get; set; } = "BGC";
        public static string companyName { get; set; } = "BGC";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static event Action quitting;
        public static event Action<bool> focusChanged;
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        /// <summary>Records the request in EngineLoop.QuitRequested and raises quitting (once).</summary>
        public static void Quit() => Quit(0);

        /// <summary>
        /// exitCode is ignored and nothing exits; Unity would end the player.
        /// </summary>
        public static void Quit(int exitCode)
        {
            if (EngineLoop.QuitRequested) return;
            EngineLoop.QuitRequested = true;
            quitting?.Invoke();
        }

        /// <summary>
        /// This only logs the URL, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

        internal static void RaiseLog(string message, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(message, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(message, stackTrace, type);
        }

        internal static void Reset()
        {
            quitting = null;
            focusChanged = null;
            logMessageReceived = null;
            logMessageReceivedThreaded = null;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            targetFrameRate = -1;
        }
    }
}
