/*
 * A ScriptableObject asset that maps string keys to arrow sprites. The item configurator asks it
 * for one sprite per stimulus character.
 */
using KDictionary;
using UnityEngine;

namespace DalbeVia
{
    [CreateAssetMenu(fileName = "DalbeVia", menuName = "Assessment Assets/MURI/DalbeVia Stimulus Set", order = 1)]
    public class DalbeViaStimulusSet : ScriptableObject
    {
        public string key;

        /// <summary>
        /// The Split attribute sets the width split of the key and value columns when this field is
        /// shown in the inspector.
        /// </summary>
        [Split(minPercent: 30, maxPercent: 70)]
        public KeyedArrows arrows;


        /// <summary>
        /// Looks up the sprite through the KeyedArrows indexer.
        /// </summary>
        public Sprite GetArrow(string key)
        {
            return arrows[key];
        }

        [System.Serializable]
        public class KeyedArrows : KDictionary<string, Sprite>
        {

        }
    }
}
