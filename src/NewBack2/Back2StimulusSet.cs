using System;
using KDictionary;
using UnityEngine;

namespace NewBack2
{
    /// <summary>
    /// The task's stimulus asset: maps the trial file's response-type, cue and probe keys to button
    /// labels, outline colors and probe pictures.
    /// </summary>
    [CreateAssetMenu(fileName = "Back2", menuName = "Assessment Assets/NewMuri/Back2 Stimulus Set", order = 1)]
    public class Back2StimulusSet : ScriptableObject
    {
        public string key;

        [Split(30f, 70f)]
        public KeyedResponseTypes responseTypes;
        [Split(30f, 70f)]
        public KeyedColors cueColors;
        [Split(30f, 70f)]
        public KeyedProbes probes;

        [Serializable]
        public class KeyedResponseTypes : KDictionary<string, KeyedResponse> { }

        [Serializable]
        public class KeyedResponse
        {
            public string label;
        }

        [Serializable]
        public class KeyedColors : KDictionary<string, Color> { }

        [Serializable]
        public class KeyedProbes : KDictionary<string, Sprite> { }

        /// <summary>
        /// The item configurator asks for "NA", "match" and "non_match", so those keys must be
        /// present.
        /// </summary>
        public string GetRespTypeLabel(string typeKey)
        {
            return responseTypes[typeKey].label;
        }

        /// <summary>
        /// Cue names come from the trial file and must match keys here.
        /// </summary>
        public Color GetCueColor(string name)
        {
            return cueColors[name];
        }

        public Sprite GetProbe(string key)
        {
            return probes[key];
        }
    }
}
