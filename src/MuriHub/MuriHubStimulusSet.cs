namespace MuriHub
{
    using System;
    using KDictionary;
    using UnityEngine;

    /// <summary>
    /// <c>MuriHubStimulusSet</c> is a ScriptableObject that contains references to the assets used
    /// to display the stimulus. This is referenced by the <c>MuriHubStimuluSview</c>.
    /// ... define your own structure for a stimulus set that is needed as part of the
    /// design of the task.
    /// </summary>

    /*
        - The StimulusSet is an object that stores the visual depictions of the stimuli used in the task. For example, a picture of a gancyclovir molecule.

        */
    [CreateAssetMenu(fileName = "MuriHub", menuName = "Assessment Assets/MURI/Hub Stimulus Set", order = 1)]
    public class MuriHubStimulusSet : ScriptableObject
    {
        /// <summary>
        /// The stimulus set's own key.
        /// </summary>
        public string key;

        [Serializable]
        public class KeyedResponse
        {
            public string label;
            public int keyCode;
        }

        [Serializable]
        public class KeyedResponseTypes : KDictionary<string, MuriHubStimulusSet.KeyedResponse> { }

        [Serializable]
        public class KeyedColors : KDictionary<string, Color> { }


        [Serializable]
        public class KeyedProbes : KDictionary<string, Sprite> { }



        /// <summary>
        /// Response type keys used by the configurator are "match", "non_match" and "NA"; cue and
        /// probe keys must match the dataset's cue and probe strings.
        /// </summary>
        [Split(30f, 70f)]
        public KeyedResponseTypes responseTypes;

        [Split(30f, 70f)]
        public KeyedColors cueColors;

        [Split(30f, 70f)]
        public KeyedProbes probes;



        /// <summary>
        /// Indexing a missing key will throw rather than return a default.
        /// </summary>
        public string GetRespTypeLabel(string typeKey) => responseTypes[typeKey].label;

        public Color GetCueColor(string name) => cueColors[name];

        public Sprite GetProbe(string key) => probes[key];


    }
}
