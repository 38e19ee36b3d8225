using System;
using System.Linq;
using KDictionary;
using UnityEngine;

namespace NewMuriMulti
{
    /// <summary>
    /// The multi task's pictures: stimulus sprites keyed by their features (see StimulusKey) and
    /// the answer buttons' images keyed by name.
    /// </summary>
    [CreateAssetMenu(fileName = "MuriMulti", menuName = "Assessment Assets/NewMuri/Multi Stimulus Set", order = 1)]
    public class MuriMultiStimulusSet : ScriptableObject
    {
        public string key;

        [Split(30f, 70f)]
        public KeyedSprites stimuli;
        [Split(30f, 70f)]
        public KeyedSprites responseImages;

        [Serializable]
        public class KeyedSprites : KDictionary<string, Sprite> { }

        /// <summary>
        /// The features that are set (not empty and not "na") joined by "_", in the order shape,
        /// colour, orientation, edge: e.g. "circle_red_up_solid".
        /// </summary>
        public static string StimulusKey(string shape, string color, string orientation, string edge)
        {
            return string.Join("_", new[] { shape, color, orientation, edge }.Where(f => !string.IsNullOrEmpty(f) && f != "na"));
        }

        /// <summary>
        /// Null when no feature is set, and, after a warning, when the set has no sprite for them.
        /// </summary>
        public Sprite GetStimulus(string shape, string color, string orientation, string edge)
        {
            return SpriteWithKey(stimuli, StimulusKey(shape, color, orientation, edge));
        }

        /// <summary>
        /// Null, after a warning, when the set has no image of that name.
        /// </summary>
        public Sprite GetResponseImage(string imageName)
        {
            return SpriteWithKey(responseImages, imageName);
        }

        private static Sprite SpriteWithKey(KeyedSprites sprites, string spriteKey)
        {
            if (string.IsNullOrEmpty(spriteKey))
            {
                return null;
            }
            if (sprites == null || !sprites.TryGetValue(spriteKey, out Sprite sprite))
            {
                Debug.LogWarning("[MuriMultiStimulusSet] no sprite for key: " + spriteKey + "\n");
                return null;
            }

            return sprite;
        }
    }
}
