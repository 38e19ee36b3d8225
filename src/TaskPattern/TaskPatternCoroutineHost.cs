using System.Collections;
using UnityEngine;

namespace TaskPattern
{
    /// <summary>
    /// Hidden object that runs the task loop's waits (responder timeouts, view delays) as coroutines
    /// on the player loop, since views and responders are plain objects. Created on first use and
    /// kept across scene loads. BGC.Utility.CoroutineUtility.Mono hands it to other plain code.
    /// </summary>
    internal sealed class TaskPatternCoroutineHost : MonoBehaviour
    {
        private static TaskPatternCoroutineHost _instance;

        internal static TaskPatternCoroutineHost Instance
        {
            get
            {
                // A destroyed host (for example after a scene reset) compares equal to null and is
                // replaced.
                if (_instance == null)
                {
                    GameObject hostObject = new GameObject("TaskPatternCoroutineHost");
                    DontDestroyOnLoad(hostObject);
                    _instance = hostObject.AddComponent<TaskPatternCoroutineHost>();
                }
                return _instance;
            }
        }

        public static Coroutine Run(IEnumerator routine)
        {
            return Instance.StartCoroutine(routine);
        }

        /// <summary>
        /// Stops a routine started by <see cref="Run"/>; null or finished routines are ignored.
        /// </summary>
        public static void Stop(Coroutine routine)
        {
            if (routine != null && _instance != null)
            {
                _instance.StopCoroutine(routine);
            }
        }
    }
}
