using System.Collections.Generic;
using UnityEngine;

namespace CoreTutorial
{
    /// <summary>
    /// The scene objects a tutorial script can point at, by key: views register them as they
    /// appear and remove them as they go.
    /// </summary>
    public class GeneralTutorialSceneObjectSource : MonoBehaviour
    {
        private readonly Dictionary<string, GameObject> entries = new Dictionary<string, GameObject>();

        /// <summary>
        /// Registers <paramref name="sceneObject"/> under <paramref name="key"/>; an existing entry
        /// is replaced only when <paramref name="keepExisting"/> is false.
        /// </summary>
        public void SetEntry(string key, GameObject sceneObject, bool keepExisting)
        {
            if (!keepExisting || !entries.ContainsKey(key))
            {
                entries[key] = sceneObject;
            }
        }

        public void RemoveEntry(string key)
        {
            entries.Remove(key);
        }

        /// <summary>
        /// The object under <paramref name="key"/>, or null.
        /// </summary>
        public GameObject GetEntry(string key)
        {
            return entries.TryGetValue(key, out GameObject sceneObject) ? sceneObject : null;
        }
    }
}
