/*
 * Asset that maps keys to response labels, cue outline colors and probe sprites; trials name their
 * cue and probe by these keys.
 */
using System;
using KDictionary;
using UnityEngine;

namespace NewMuriHub
{
    [CreateAssetMenu(fileName = "MuriHub", menuName = "Assessment Assets/NewMuri/Hub Stimulus Set", order = 1)]
    public class MuriHubStimulusSet : ScriptableObject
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
            public int keyCode;
        }

        [Serializable]
        public class KeyedColors : KDictionary<string, Color> { }

        [Serializable]
        public class KeyedProbes : KDictionary<string, Sprite> { }

        /// <summary>
        /// The item configurator asks for "NA", "non_match" and "match", so the response types must
        /// hold those keys.
        /// </summary>
        public string GetRespTypeLabel(string typeKey)
        {
            return responseTypes[typeKey].label;
        }

        /// <summary>
        /// Looked up by a trial's cue string; the probe lookup below uses the trial's probe string.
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
