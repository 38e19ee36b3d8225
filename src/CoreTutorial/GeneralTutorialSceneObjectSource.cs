using System.Collections.Generic;
using UnityEngine;

namespace CoreTutorial
{
    /// <summary>
    /// The scene objects a tutorial script points at, by key: task views register the objects they
    /// create (matrix rows, spawned collectibles) and remove them when they go.
    /// </summary>
    public class GeneralTutorialSceneObjectSource : MonoBehaviour
    {
        private readonly Dictionary<string, GameObject> entries = new Dictionary<string, GameObject>();

        /// <summary>
        /// Registers sceneObject under key; an entry already there is replaced unless keepExisting.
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
    }
}
