using System.Collections.Generic;
using UnityEngine;

namespace Chegss
{
    /// <summary>
    /// The Chegss trials shipped with the scene: the scored trials and the practice trials (which
    /// the practice and tutorial phases use).
    /// </summary>
    [CreateAssetMenu(fileName = "ChegssDatasetSourceAsset", menuName = "Assessment Assets/Chegss/Dataset Source Asset", order = 1)]
    public class ChegssDatasetSourceAsset : ScriptableObject
    {
        public List<ChegssDatasetItem> trials = new List<ChegssDatasetItem>();
        public List<ChegssDatasetItem> practiceTrials = new List<ChegssDatasetItem>();
    }
}
