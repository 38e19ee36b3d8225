/*
 * Maps a genre stage's track ids to their instrument entries and carries the stage's ground
 * sprite, answering per-track lookups from a cached dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SOM.Game
{
    [CreateAssetMenu(fileName = "GenreStageConfig", menuName = "Game Assets/Sound Of Music/Genre Stage Config")]
    public class GenreStageConfig : ScriptableObject
    {
        [SerializeField] public List<StageInstrumentConfig> instruments;
        [SerializeField] public Sprite groundImage;
        private Dictionary<string, StageInstrumentConfig> instrumentConfigLookup;

        public StageInstrumentConfig GetInstrumentConfigForTrack(string targetKey)
        {
            // Built on the first call and then cached, so later changes to instruments are not
            // seen; a repeated trackId makes the dictionary constructor throw.
            instrumentConfigLookup ??= new Dictionary<string, StageInstrumentConfig>(instruments.Select(x => new KeyValuePair<string, StageInstrumentConfig>(x.trackId, x)));
            return instrumentConfigLookup.GetValueOrDefault(targetKey);
        }
    }
}
