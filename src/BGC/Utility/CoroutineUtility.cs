using TaskPattern;
using UnityEngine;

namespace BGC.Utility
{
    /// <summary>
    /// Coroutines for code that is not a MonoBehaviour.
    /// </summary>
    public static class CoroutineUtility
    {
        /// <summary>
        /// A host to start coroutines on that lives across scene loads: the task loop's hidden
        /// DontDestroyOnLoad object, created on first use.
        /// </summary>
        public static MonoBehaviour Mono => TaskPatternCoroutineHost.Instance;
    }
}
