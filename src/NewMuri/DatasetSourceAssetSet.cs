using System;
using System.IO;
using KDictionary;
using UnityEngine;

namespace NewMuri
{
    /// <summary>
    /// An asset holding the tasks' trial files as text assets by key (a dataset id such as
    /// "default").
    /// </summary>
    [CreateAssetMenu(fileName = "DatasetSourceAssetSet", menuName = "Assessment Assets/NewMuri/Dataset Source Asset Set", order = 1)]
    public class DatasetSourceAssetSet : ScriptableObject
    {
        [Split(30f, 70f)]
        public KeyedTextAssets textAssets;

        [Serializable]
        public class KeyedTextAssets : KDictionary<string, TextAsset> { }

        /// <summary>
        /// Null, after logging an error, for a key the set does not hold.
        /// </summary>
        public TextAsset GetTextAsset(string key)
        {
            if (key == null || textAssets == null || !textAssets.TryGetValue(key, out TextAsset textAsset))
            {
                Debug.LogError("[DatasetSourceAssetSet] GetTextAsset - ERROR: no text asset for key: " + key + "\n");
                return null;
            }

            return textAsset;
        }

        /// <summary>
        /// The JSON text of a trial file: the file at <paramref name="jsonFilePath"/> when one is
        /// given and exists (for example a downloaded file), else the text asset of
        /// <paramref name="datasetId"/>; null if neither exists.
        /// </summary>
        public string GetJsonText(string datasetId, string jsonFilePath = null)
        {
            if (!string.IsNullOrEmpty(jsonFilePath))
            {
                if (File.Exists(jsonFilePath))
                {
                    return File.ReadAllText(jsonFilePath);
                }

                Debug.LogWarning("[DatasetSourceAssetSet] GetJsonText - no file at " + jsonFilePath + "; using dataset " + datasetId + "\n");
            }

            TextAsset textAsset = GetTextAsset(datasetId);
            return textAsset != null ? textAsset.text : null;
        }
    }
}
