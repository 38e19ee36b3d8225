/*
 * Serializable per-instrument stage entry; GenreStageConfig keys its lookup on trackId.
 */
using UnityEngine;

namespace SOM.Game
{
    [System.Serializable]
    public class StageInstrumentConfig
    {
        public string name;
        public int trackIndex;
        
        public string trackId;

        public string instrumentKey;
    }
}
