/*
 * Asset that maps genre names to GenreStageConfig assets; GetConfig looks a genre up in the
 * serialized keyed table and returns the matching stage config.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SOM.Game
{
    [CreateAssetMenu(fileName = "GenreStageConfigSet", menuName = "Game Assets/Sound Of Music/Genre Stage Config Set")]
    public class GenreStageConfigSet : ScriptableObject
    {
        [System.Serializable]
        public class KeyedConfigs : KDictionary<string, GenreStageConfig> {}

        [SerializeField, KDictionary.Split] private KeyedConfigs genreConfigs;

        public GenreStageConfig GetConfig(string genre)
        {
            return genreConfigs.GetValueOrDefault(genre);
        }
    }
}
