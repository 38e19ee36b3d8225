using KDictionary;
using UnityEngine;

namespace NewLanneVo
{
    /// <summary>
    /// The task's stimulus asset: the sprites the trial file's left and right stimulus keys ("lt",
    /// "rt") name.
    /// </summary>
    [CreateAssetMenu(fileName = "LanneVo", menuName = "Assessment Assets/NewMuri/LanneVo Stimulus Set", order = 1)]
    public class LanneVoStimulusSet : ScriptableObject
    {
        public string key;

        [Split(30f, 70f)]
        public KeyedSprites stimuli;

        /// <summary>
        /// Null for an empty key (an empty side) or, after logging an error, a key the set lacks.
        /// </summary>
        public Sprite GetStimulus(string stimulusKey)
        {
            if (string.IsNullOrEmpty(stimulusKey))
            {
                return null;
            }
            if (stimuli == null || !stimuli.TryGetValue(stimulusKey, out Sprite sprite))
            {
                Debug.LogError("[LanneVoStimulusSet] GetStimulus - ERROR: no sprite for key: " + stimulusKey + "\n");
                return null;
            }
            return sprite;
        }

        [System.Serializable]
        public class KeyedSprites : KDictionary<string, Sprite>
        {
        }
    }
}
