using System;
using KDictionary;
using UnityEngine;

namespace NewVelveTor
{
    /// <summary>
    /// An asset that maps the ink-colour names of the trial file (e.g. "red") to the colours the
    /// words are drawn in.
    /// </summary>
    [CreateAssetMenu(fileName = "VelveTor", menuName = "Assessment Assets/NewMuri/VelveTor Stimulus Set", order = 1)]
    public class VelveTorStimulusSet : ScriptableObject
    {
        public string key;

        [Split(30f, 70f)]
        public KeyedColors inkColors;

        [Serializable]
        public class KeyedColors : KDictionary<string, Color> { }

        /// <summary>
        /// Every ink name used in the trial file needs an entry here.
        /// </summary>
        public Color GetInkColor(string name)
        {
            return inkColors[name];
        }
    }
}
